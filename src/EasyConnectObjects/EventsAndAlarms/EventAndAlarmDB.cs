/*
 * Keeps a per-device SQLite file that stores the device's data-logging and alarm configuration: a
 * one-row DeviceInfo table, a history limit per station in NodeInfo, one DataLogConfig row per
 * point keyed by gpID, and CloudConfigInfo rows. The constructor attaches the object to its parent
 * in the device tree, then creates the file and its four tables through a shared connection that
 * the instance methods reuse. Writers build SQL text by string concatenation, wrap it in begin/end
 * transaction statements and pass the list to an executor. The static helpers open their own
 * connection to the same file and do nothing if the file is missing. Readers either return
 * DataTables or push stored values back into the parameters of the sibling EventsAndAlarmsSettings
 * object, and most methods swallow exceptions, so failures show up only as empty, null or false
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;
using System.IO;
using System.Data.SQLite;
using System.Data;
using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.Configuration.DeviceMgmt;
using System.Windows.Forms;


namespace EasyConnect.EasyConnectObjects.EventsAndAlarms
{
    /// <summary>
    /// Database side of one device's events and alarms. The file path comes from the device id of
    /// the DeviceController passed in. The instance readers look up the settings object among the
    /// parent's children each time they run.
    /// </summary>
    public class EventAndAlarmDB : GenericObject
    {

        #region VARIABLES

        /// <summary>
        /// Appended directly to the folder returned by GetEventAndAlarmDBFolder, so the leading
        /// backslash supplies the path separator; every method here builds the path the same way.
        /// </summary>
        public static string DBFileName = @"\dataLogConfig.db";

        // database tables
        public const string DATALOGING = "DATALOGING";
        /// <summary>
        /// Together with DATALOGING these name the DeviceInfo columns, and their order in
        /// createDBTables fixes the ItemArray indexes read in getDeviceSettings. NODEID and
        /// MAXHISTLIMIT are the two NodeInfo columns.
        /// </summary>
        public const string HISLOGINTR = "HISLOGINTR";
        public const string EVTMAXDATA = "EVTMAXDATA";
        public const string FLASHWRITINTR = "FLASHWRITINTR";
        public const string HASHKEY = "HASHKEY";
        public const string NODEID = "NODEID";
        public const string MAXHISTLIMIT = "MAXHISTLIMIT";


        // data log config table
        public const string chID = "chID";
        /// <summary>
        /// Column names of DataLogConfig, shared by its CREATE TABLE and INSERT statements. gpID is
        /// the primary key used by every lookup and delete below.
        /// </summary>
        public const string chAliasName = "chAliasName";
        public const string nodAliasName = "nodAliasName";
        public const string tagName = "tagName";
        public const string gpID = "gpID";
        public const string dataLoging = "dataLoging";
        public const string Disc = "Disc";
        public const string stationDesc = "stationDesc";
        public const string bayDesc = "bayDesc";
        public const string digAlm = "digAlm"; 
        public const string digOnStatDesc = "digOnStatDesc";
        public const string digOffStatDesc = "digOffStatDesc";
        public const string digInterStatDesc = "digInterStatDesc";
        public const string digFaultStatDesc = "digFaultStatDesc";
        public const string anlgDisc = "anlgDisc";
        public const string anlgAlm = "anlgAlm";
        public const string anlgHHVal = "anlgHHVal";
        public const string anlgLLVal = "anlgLLVal";
        public const string anlgHVal = "anlgHVal";
        public const string anlgLVal = "anlgLVal";
        public const string anlgHHStatDesc = "anlgHHStatDesc";
        public const string anlgLLStatDesc = "anlgLLStatDesc";
        public const string anlgHStatDesc = "anlgHStatDesc";
        public const string anlgLStatDesc = "anlgLStatDesc";
        public const string mfactor = "mfactor";

        // updated for cloud

        public const string prepareForCloud = "prepareForCloud";
        /// <summary>
        /// These serve as keys only; the DataLogConfig table itself spells its cloud columns
        /// RESOURCE_TYPE, PREPARE_FOR_CLOUD and CLOUD_EVENT_ENABLE.
        /// </summary>
        public const string resourceType = "resourceType";
        public const string enableEvent = "enableEvent";

        // updated for daas
        public const string BUFFERSIZE = "BUFFERSIZE";
        /// <summary>
        /// DeviceInfo columns that getDeviceSettings also uses as parameter keys on the settings
        /// object.
        /// </summary>
        public const string PERIOD = "PERIOD";
        /// <summary>
        /// insertRows writes this in place of an empty analog threshold, so those VARCHAR(8)
        /// columns do not receive an empty string from that method.
        /// </summary>
        public static string INVALID = "INVALID";

		// updated for cloud
		public const string CLOUDIP = "CLOUDIP";
		/// <summary>
		/// The last two DeviceInfo columns, read back at ItemArray indexes 7 and 8.
		/// </summary>
		public const string CLOUDPORT = "CLOUDPORT";


		// Database related declarations
		private EventsAndAlarmsSettings eventAlarmObj;
        /// <summary>
        /// Connection shared by the instance methods. initializeEventAndAlarmDB replaces this
        /// unbound instance with one bound to the device file, and the private executor opens and
        /// closes it for each batch.
        /// </summary>
        private System.Data.SQLite.SQLiteConnection db_Connection = new System.Data.SQLite.SQLiteConnection();
        DeviceController devClr = null;
        /// <summary>
        /// In-memory list maintained by addtoConfiguredRows and deleteConfiguredRows; nothing here
        /// writes it to the database.
        /// </summary>
        private List<DataLoggngRow> listConfiguredRows;
        /// <summary>
        /// Scratch list reused by the instance writers; each writer assigns a new list before
        /// building its batch.
        /// </summary>
        private List<String> sqlString;
        private int pageSize = 10;
        public static int slno;


        #endregion
        
        #region CONSTRUCTOR & FUNCTIONS

        public EventAndAlarmDB(DeviceController devCnltr, string parentKey)
        {
            // The order matters here: devClr must be set before initializeEventAndAlarmDB reads
            // DevID, and Parent must be resolved before its ChildList is touched. If Parent comes
            // back null, the final Add throws and the object is never attached.
            devClr = devCnltr;
            ElementType = global::EasyConnect.GlobalData.ElementType.EventsAndAlarmDB;
            listConfiguredRows = new List<DataLoggngRow>();
            // to get the parent handle
            Parent = devClr.GetObject(parentKey);
            initializeEventAndAlarmDB();
            //Adding this child to the childList of the parent
            Parent.ChildList.Add(this);
        }

        /// <summary>
        /// This functions is to create the database for each device
        /// </summary>
        public string initializeEventAndAlarmDB()
        {
            string filePath = "";
            try
            {   
                // The path is assigned before createDB runs, so a later failure still returns the
                // full path; an exception from the folder lookup leaves the empty string.
                filePath = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devClr.DevID) + DBFileName;

                GenericFunctions.createDB(filePath);
                string connstring = "Data Source=" + filePath + ";Version=3;";
                db_Connection = GenericFunctions.createConnection(connstring);

                // Every table is created with IF NOT EXISTS, so calling this again on an existing
                // file keeps its rows and only adds missing tables.
                createDBTables("DeviceInfo");
                createDBTables("NodeInfo");
                createDBTables("DataLogConfig");
                createDBTables("CloudConfigInfo");
            }
            catch (Exception)
            {
            }
            return filePath;
        }

        /// <summary>
        /// Create the tables based on the tableName sent
        /// </summary>
        /// <param name="tableName"></param>
        public void createDBTables(string tableName)
        {
            try
            {
                List<String> sqlLiteString = new List<String>();
                // Each case yields three statements: begin, one CREATE, end. An unknown table name
                // leaves only the begin/end pair, which runs as an empty transaction.
                sqlLiteString.Add("begin transaction");
                switch (tableName)
                {
                    case "DeviceInfo":
                        // The column order defines the positions read back in getDeviceSettings: 0
                        // DATALOGING, 1 HISLOGINTR, 2 EVTMAXDATA, 3 FLASHWRITINTR, 4 HASHKEY, 5
                        // BUFFERSIZE, 6 PERIOD, 7 CLOUDIP, 8 CLOUDPORT. There is no key, so the
                        // DeviceInfo writer deletes all rows before inserting in order to keep a
                        // single row.
                        sqlLiteString.Add("CREATE TABLE IF NOT EXISTS DeviceInfo (" + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.DATALOGING + " INT," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.HISLOGINTR + " INT," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.EVTMAXDATA + " INT," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.FLASHWRITINTR + " INT," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.HASHKEY + " VARCHAR(36)," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.BUFFERSIZE + " INT," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.PERIOD + " INT," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.CLOUDIP + " VARCHAR(36)," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.CLOUDPORT + " INT)");

                        break;
                    case "NodeInfo":
                        // NODEID is the primary key, which lets the NodeInfo writer use insert or
                        // replace to overwrite a station's limit.
                        sqlLiteString.Add("CREATE TABLE IF NOT EXISTS NodeInfo (" + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.NODEID + " INT PRIMARY KEY," + global::EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAndAlarmDB.MAXHISTLIMIT + " INT)");
                        break;
                    case "DataLogConfig":
                        // gpID is the primary key, so a plain insert of an existing gpID is
                        // rejected rather than replacing the row. The literal cloud column names
                        // at the end must match those in insertRows, and mfactor defaults to an
                        // empty string.
                        sqlLiteString.Add("CREATE TABLE IF NOT EXISTS DataLogConfig (" + 
                                          chID + " INT," + 
                                          chAliasName + " VARCHAR(50)," + 
                                          nodAliasName + " VARCHAR(50)" + "," + 
                                          tagName + " VARCHAR(50)," + 
                                          gpID + " INT PRIMARY KEY," + 
                                          dataLoging + " INT" + "," + 
                                          Disc + " VARCHAR(255)" + "," + 
                                          stationDesc + " VARCHAR(50)," +
                                          bayDesc +" VARCHAR(50)," + 
                                          digAlm + " INT" + "," +
                                          digOnStatDesc + " VARCHAR(50)," +
                                          digOffStatDesc + " VARCHAR(50)," +
                                          digInterStatDesc + " VARCHAR(50)," +
                                          digFaultStatDesc + " VARCHAR(50)," +
                                          anlgAlm + " INT," + 
                                          anlgHHVal + " VARCHAR(8)" + "," +
                                          anlgHHStatDesc + " VARCHAR(50)," + 
                                          anlgLLVal + " VARCHAR(8)" + "," +
                                          anlgLLStatDesc + " VARCHAR(50)," + 
                                          anlgHVal + " VARCHAR(8)" + "," +
                                          anlgHStatDesc + " VARCHAR(50)," + 
                                          anlgLVal + " VARCHAR(8)," + 
                                          anlgLStatDesc + " VARCHAR(50)," + 
                                          mfactor + " TEXT DEFAULT ''," + 
                                          "RESOURCE_TYPE INT" + "," + 
                                          "PREPARE_FOR_CLOUD INT" + "," + 
                                          "CLOUD_EVENT_ENABLE INT," + 
                                          "STARTUP INT" + ")");
                        break;
                    case "CloudConfigInfo":
                        // The cloud settings of each point, keyed by GP_ID so that saving a point
                        // again replaces its row. INT columns read back as Int32.
                        sqlLiteString.Add("CREATE TABLE IF NOT EXISTS CloudConfigInfo (" +
                                          CloudObjects.CloudConfigConstants.colGPID + " INT PRIMARY KEY," +
                                          CloudObjects.CloudConfigConstants.colTagName + " VARCHAR(50)," +
                                          CloudObjects.CloudConfigConstants.colResourceType + " INT," +
                                          CloudObjects.CloudConfigConstants.colPrepareForCloud + " INT," +
                                          CloudObjects.CloudConfigConstants.colCloudEventEnable + " INT)");
                        break;
                }

                sqlLiteString.Add("end transaction");
                System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand> sqlCmd = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                // The private executor shows a message box on SQL errors, so this catch only
                // covers building the statement list.
                insertValuesAtOnce(sqlLiteString, sqlCmd);
            }
            catch (Exception)
            {
                Console.WriteLine("createDBTables ");
            }
        }

        public void deleteRecords(string tablename)
        {
            List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
            List<string> sqlLiteString = new List<String>();
            // tablename is placed into the SQL as an identifier, so callers pass one of the table
            // names created here. The single delete clears every row and runs without a
            // transaction wrapper.
            sqlLiteString.Add("delete from "+tablename);
            insertValuesAtOnce(sqlLiteString, sqlCmd);
        }

        /// <summary>
        /// Builds one batch for all points. insertRows turns each point into an INSERT and empty
        /// results are skipped; those come from a table other than DataLogConfig or from a failed
        /// build. The whole list then runs between begin and end transaction, and an empty datalist
        /// still runs the empty transaction.
        /// </summary>
        public void insertAllDataPoints(List<EventAlarmConstants.DataLoggingStruct> datalist, string tableName)
        {
            string qrystr = string.Empty;
            sqlString = new List<String>();
            List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
            sqlString.Add("begin transaction");
            foreach (EventAlarmConstants.DataLoggingStruct point in datalist)
            {
                qrystr = insertRows(point, tableName);
                if (!string.IsNullOrEmpty(qrystr))
                    sqlString.Add(qrystr);
            }
            sqlString.Add("end transaction");
            insertValuesAtOnce(sqlString, sqlCmd);
        }

        /// <summary>
        /// Opens the shared connection, appends one command per string to sqlCmd, then executes
        /// them in order and prints each affected-row count. The first failing statement stops the
        /// loop and its message is shown in a dialog, so the statements after it never run; the
        /// connection is closed on every path. Callers pass an empty sqlCmd, because any commands
        /// already in it would run as well.
        /// </summary>
        private void insertValuesAtOnce(List<String> sqlLiteString, List<SQLiteCommand> sqlCmd)
        {
            try
            {
                db_Connection.Open();
                foreach (String str in sqlLiteString)
                {
                    sqlCmd.Add(new SQLiteCommand(str, db_Connection));
                }
                foreach (SQLiteCommand sqlc in sqlCmd)
                {
                    Console.WriteLine(sqlc.ExecuteNonQuery());
                }
                db_Connection.Close();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                db_Connection.Close();
            }
            finally
            {
                db_Connection.Close();
            }            
        }

        // escapes a value for use inside a quoted SQL string literal
        private static string EscapeSql(object value)
        {
            // Doubling each single quote keeps the value inside its literal: O'Hara becomes
            // O''Hara. Convert.ToString turns a null object into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Returns the INSERT text for DataLogConfig without executing it. It returns an empty
        /// string for any other table or when building throws; insertAllDataPoints runs the result.
        /// </summary>
        public string insertRows(EventAlarmConstants.DataLoggingStruct point, string tableName)
        {
            string QueryStr = string.Empty;
            try
            {
                // Empty analog thresholds become INVALID before quoting, so an anlgHHval of "" is
                // written as 'INVALID'.
                if (string.IsNullOrEmpty(point.anlgHHval))
                    point.anlgHHval = INVALID;

                if (string.IsNullOrEmpty(point.anlgHval))
                    point.anlgHval = INVALID;

                if (string.IsNullOrEmpty(point.anlgLLval))
                    point.anlgLLval = INVALID;

                if (string.IsNullOrEmpty(point.anlgLval))
                    point.anlgLval = INVALID;

                switch (tableName)
                {
                    case "DataLogConfig":
                        // Text fields go through EscapeSql inside single quotes, while numeric and
                        // flag fields are concatenated bare and must already render as numbers.
                        // Desc goes into the Disc column, and channel and node go into the two
                        // alias columns. The column list and the value list must stay in the same
                        // order.
                        QueryStr = "insert into " + tableName +
                                   " (" + chID + "," + chAliasName + "," + nodAliasName + "," + tagName +
                                   "," + gpID + "," + dataLoging + "," + Disc + "," + stationDesc + "," + bayDesc +
                                   "," + digAlm + "," + digOnStatDesc + "," + digOffStatDesc + "," +
                                   digInterStatDesc + "," + digFaultStatDesc + "," + anlgAlm +
                                   "," + anlgHHVal + "," + anlgHHStatDesc + "," + anlgLLVal + "," +
                                   anlgLLStatDesc + "," + anlgHVal + "," + anlgHStatDesc + "," +
                                   anlgLVal + "," + anlgLStatDesc + "," + mfactor + ","
                                   + "RESOURCE_TYPE" + "," + "PREPARE_FOR_CLOUD" + "," + "CLOUD_EVENT_ENABLE" + "," + "STARTUP"
                                   + ")" +
                                   " values (" + point.chID + ",'" + EscapeSql(point.channel) + "','" + EscapeSql(point.node) + "','" +
                                   EscapeSql(point.tagname) + "'," + point.gpID + "," + point.datalogging + ",'" +
                                   EscapeSql(point.Desc) + "','" + EscapeSql(point.stationDesc) + "','" + EscapeSql(point.bayDesc) + "'," + point.digAlarm + ",'" + EscapeSql(point.digOnStatDesc) + "','" +
                                   EscapeSql(point.digOffStatDesc) + "','" + EscapeSql(point.digInterStatDesc) + "','" +
                                   EscapeSql(point.digFaultStatDesc) + "'," + point.anlgAlm + ",'" +
                                   EscapeSql(point.anlgHHval) + "','" + EscapeSql(point.anlgHHStatDesc) + "','" + EscapeSql(point.anlgLLval) +
                                   "','" + EscapeSql(point.anlgLLStatDesc) + "','" + EscapeSql(point.anlgHval) + "','" + EscapeSql(point.anlgHStatDesc)
                                   + "','" + EscapeSql(point.anlgLval) + "','" + EscapeSql(point.anlgLStatDesc) + "','" + EscapeSql(point.mfactor) + "',"
                                   + point.resourceType + "," + point.prepareForCloud + "," + point.enableEvent + "," + point.startUpVal + ")";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
            }
            return QueryStr;
        }

        public void deleteRows(EventAlarmConstants.DataLoggingStruct point, string tableName)
        {
            try
            {
                sqlString = new List<String>();
                switch (tableName)
                {
                    case "DataLogConfig":
                        sqlString.Add("begin transaction");
                        // Removes the one DataLogConfig row whose gpID matches the point, through
                        // the shared connection; any other table name does nothing.
                        sqlString.Add("delete from " + tableName + " where gpID=" + point.gpID);
                        sqlString.Add("end transaction");
                        List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                        GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                        sqlString.Clear();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Performs the same single-row delete for callers without an instance: it opens its own
        /// connection from devID and skips the work when the file is missing.
        /// </summary>
        public static void deleteRows(int gpID, string tableName, string devID)
        {
            try
            {
                List<String> sqlString = new List<String>();

                string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + DBFileName;

                if (File.Exists(path))
                {
                    string connstring = "Data Source=" + path + ";Version=3;";
                    SQLiteConnection db_Connection = GenericFunctions.createConnection(connstring);
                    switch (tableName)
                    {
                        case "DataLogConfig":
                            sqlString.Add("begin transaction");
                            sqlString.Add("delete from " + tableName + " where gpID=" + gpID);
                            sqlString.Add("end transaction");
                            List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                            GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                            sqlString.Clear();
                            break;
                        default:
                            break;
                    }

                }
            }
            catch (Exception exp)
            {
            }
        }


        /// <summary>
        /// Deletes every gpID from firstRowNum to lastRowNum inclusive, one statement each, inside
        /// a single transaction. For example, 3 and 5 give three deletes for 3, 4 and 5. If
        /// firstRowNum exceeds lastRowNum, only the empty transaction runs.
        /// </summary>
        public static void deleteRows(long firstRowNum, int lastRowNum, string tableName, string devID)
        {
            try
            {
                List<String> sqlString = new List<String>();                
                
                string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + DBFileName;

                if (File.Exists(path))
                {
                    string connstring = "Data Source=" + path + ";Version=3;";
                    SQLiteConnection db_Connection = GenericFunctions.createConnection(connstring);
                    switch (tableName)
                    {
                        case "DataLogConfig":
                            sqlString.Add("begin transaction");
                            for (long i = firstRowNum; i <= lastRowNum; i++)
                            {
                                sqlString.Add("delete from " + tableName + " where gpID=" + i);
                            }
                            sqlString.Add("end transaction");
                            List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                            GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                            sqlString.Clear();
                            break;
                        default:
                            break;
                    }

                }
            }
            catch (Exception exp)
            {
            }
        }
        
        public void insertRows(Dictionary<Station, int> nodevaluelist, string tableName)
        {
            try
            {
                sqlString = new List<String>();
                switch (tableName)
                {
                    case "NodeInfo":
                        sqlString.Add("begin transaction");
                        foreach (KeyValuePair<Station, int> keypair in nodevaluelist)
                        {
                            // Writes each station's history limit keyed by StationNo. Insert or
                            // replace against the NODEID primary key overwrites an existing
                            // station's row instead of failing, and rows for stations missing from
                            // the dictionary are left as they are.
                            sqlString.Add("insert or replace into " + tableName + " (" + NODEID + "," + MAXHISTLIMIT + ")" +
                                          " values (" + keypair.Key.StationNo + "," + keypair.Value + ")");
                        }
                        sqlString.Add("end transaction");
                        List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                        GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                        sqlString.Clear();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
            }
        }

        // insert device and node settings to db
        public void insertRows(EventsAndAlarmsSettings.DeviceInfoStruct deviceInfo, string tableName)
        {
            try
            {
                sqlString = new List<String>();
                switch (tableName)
                {
                    case "DeviceInfo":
                        sqlString.Add("begin transaction");
                        // Deleting first keeps DeviceInfo at one row, which getDeviceSettings
                        // reads as Rows[0] and saveHashkey updates without a where clause.
                        sqlString.Add("delete from " + tableName);
                        // The hash key is taken from the device controller at save time, not from
                        // deviceInfo. The cloud address is the only text value passed through
                        // EscapeSql here.
                        sqlString.Add("insert into " + tableName + " (" + DATALOGING + "," + HISLOGINTR + "," + 
                            EVTMAXDATA + "," + FLASHWRITINTR + "," + HASHKEY + "," + BUFFERSIZE + "," + PERIOD + "," + CLOUDIP + "," + CLOUDPORT + ") " +
                                      "values (" + deviceInfo.datalogging + "," + deviceInfo.histlogintr + "," +
                                      deviceInfo.evtmaxdata + "," + deviceInfo.flashwritedata + ",'" + devClr.GetHashValue() +
                                        "'," + deviceInfo.bufferSize + "," + deviceInfo.period + ",'" + EscapeSql(deviceInfo.cloudAddress) + "'," + deviceInfo.cloudPORT + ")");
                        sqlString.Add("end transaction");
                        List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                        GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                        sqlString.Clear();

                        break;
                    default:
                        break;
                }
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// Runs any caller-supplied query on the shared connection. Unlike the other readers it has
        /// no catch, so errors from getDBValues reach the caller.
        /// </summary>
        public DataTable getFilterRecords(string sqlQueryCommand)
        {
            DataTable dt = new DataTable();
            dt = GenericFunctions.getDBValues(db_Connection, sqlQueryCommand);
                return dt;
        }
        public DataRow selectRecord(int key)
        {
            DataRow dr = null;
            // Returns the DataLogConfig row for one gpID, or null when no row matches or the query
            // throws.
            string selectQuery = "select * from DataLogConfig where gpID=" + key;
            DataTable dt = new DataTable();
            try
            {
                dt = GenericFunctions.getDBValues(db_Connection, selectQuery);
                if (dt.Rows.Count > 0)
                    dr = dt.Rows[0];
            }
            catch (Exception exp)
            {
            }
            return dr;
        }
        public DataTable selectRecordList(int key, int count)
        {
            // Selects a page of count consecutive gpIDs starting at key: key 11 with count 10
            // gives gpID 11 through 20. Gaps in gpID give fewer rows, and a failed query returns
            // null.
            string selectQuery ="select * from DataLogConfig where gpID >="+key+" and gpID <="+((key+count) - 1);
            DataTable dt = null;
            try
            {
                dt =GenericFunctions.getDBValues(db_Connection, selectQuery);
            }
            catch (Exception exp)
            {
            }
            return dt;
        }

        /// <summary>
        /// Reads the single DeviceInfo row back into the sibling settings parameters. It returns
        /// true only when the file exists and the row is present. dbExists is set before any
        /// parameter is touched, so an exception after that point still returns true.
        /// </summary>
        public bool getDeviceSettings()
        {
            bool dbExists = false;
            try
            {
                string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devClr.DevID) + DBFileName;
                if (File.Exists(path))
                {
                    // The settings object is taken from the first child of type
                    // EventsAndAlarmSettings. If none is found, eventAlarmObj keeps whatever an
                    // earlier call assigned.
                    foreach (var item in Parent.ChildList)
                    {
                        if (item.ElementType == ElementType.EventsAndAlarmSettings)
                        {
                            eventAlarmObj = (EventsAndAlarmsSettings)item;
                            break;
                        }
                    }
                    const string selectQuery = "select * from DeviceInfo";

                    DataTable dt = GenericFunctions.getDBValues(db_Connection, selectQuery);

                    List<Parameter> itemsAdd = new List<Parameter>();
                    if (dt.Rows.Count > 0)
                    {
                        dbExists = true;
                        Parameter param = (Parameter)eventAlarmObj.Parameters["InstantaneousDataLogging"];
                        // DATALOGING holds bit flags: 1 for instantaneous, 2 for historic, 4 for
                        // event. Each parameter receives the masked value rather than 0 or 1, so a
                        // stored 5 yields "1", "0" and "4". The (int) casts rely on INT columns
                        // reading back as Int32.
                        string val = Convert.ToString(1 & (int)dt.Rows[0].ItemArray[0]);
                        eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);
                        param = (Parameter)eventAlarmObj.Parameters["HistoricDataLogging"];
                        val = Convert.ToString(2 & (int)dt.Rows[0].ItemArray[0]);
                        eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);
                        param = (Parameter)eventAlarmObj.Parameters["EventDataLogging"];
                        val = Convert.ToString(4 & (int)dt.Rows[0].ItemArray[0]);
                        eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);

                        // The remaining columns are read by position, following the CREATE order,
                        // and index 4 (the hash key) is skipped. Each parameter's Key is set to
                        // its column name before ModifyParameter, and this one also has its
                        // XmlInnerText assigned first.
                        param = (Parameter)eventAlarmObj.Parameters[HISLOGINTR];
                        param.Key = HISLOGINTR;
                        param.XmlInnerText = Convert.ToString(dt.Rows[0].ItemArray[1]);
                        eventAlarmObj.ModifyParameter(param, param.XmlInnerText, out itemsAdd, GlobalData.UpdateType.INSERT);

                        param = (Parameter)eventAlarmObj.Parameters[EVTMAXDATA];
                        param.Key = EVTMAXDATA;
                        val = Convert.ToString(dt.Rows[0].ItemArray[2]);
                        eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);

                        param = (Parameter)eventAlarmObj.Parameters[FLASHWRITINTR];
                        param.Key = FLASHWRITINTR;
                        val = Convert.ToString(dt.Rows[0].ItemArray[3]);
                        eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);

                        param = (Parameter)eventAlarmObj.Parameters[BUFFERSIZE];
                        param.Key = BUFFERSIZE;
                        val = Convert.ToString(dt.Rows[0].ItemArray[5]);
                        eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);

                        param = (Parameter)eventAlarmObj.Parameters[PERIOD];
                        param.Key = PERIOD;
                        val = Convert.ToString(dt.Rows[0].ItemArray[6]);
                        eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);

						param = (Parameter)eventAlarmObj.Parameters[CLOUDIP];
						param.Key = CLOUDIP;
						val = Convert.ToString(dt.Rows[0].ItemArray[7]);
						eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);

						param = (Parameter)eventAlarmObj.Parameters[CLOUDPORT];
						param.Key = CLOUDPORT;
						val = Convert.ToString(dt.Rows[0].ItemArray[8]);
						eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);

					}
                }
            }
            catch (Exception exp)
            {
            }
            return dbExists;
        }

        /// <summary>
        /// Loads NodeInfo into the settings object and returns true only when the file exists and
        /// the table has rows. For each row, the node id becomes a station through GetStation, its
        /// limit goes into getNodeHistLimitInfo, and the station's display name is passed to the
        /// NODEID parameter.
        /// </summary>
        public bool getNodeSettings()
        {
            bool dbExists = false;
            try
            {
                string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devClr.DevID) + DBFileName;
                if (File.Exists(path))
                {
                    foreach (var item in Parent.ChildList)
                    {
                        if (item.ElementType == ElementType.EventsAndAlarmSettings)
                        {
                            eventAlarmObj = (EventsAndAlarmsSettings)item;
                            break;
                        }
                    }
                    const string selectQuery = "select * from NodeInfo";

                    DataTable dt = GenericFunctions.getDBValues(db_Connection, selectQuery);

                    if (dt.Rows.Count > 0)
                    {
                        dbExists = true;
                        List<Parameter> itemsAdd = new List<Parameter>();
                        foreach (DataRow dr in dt.Rows)
                        {
                            // The casts assume both columns read back as Int32; the id is then
                            // converted to uint for GetStation.
                            int nodeid = (int)dr.ItemArray[0];
                            int histlimit = (int)dr.ItemArray[1];
                            // Adding when the station is absent and assigning otherwise means
                            // repeated loads update the limits instead of throwing on a duplicate
                            // key.
                            if (!eventAlarmObj.getNodeHistLimitInfo().ContainsKey(devClr.GetStation(((uint)nodeid))))
                                eventAlarmObj.getNodeHistLimitInfo().Add(devClr.GetStation(((uint)nodeid)), histlimit);
                            else
                                eventAlarmObj.getNodeHistLimitInfo()[devClr.GetStation(((uint)nodeid))] = histlimit;
                            Parameter param = (Parameter)eventAlarmObj.Parameters[NODEID];
                            string val = devClr.GetStation(((uint)nodeid)).displayName;
                            eventAlarmObj.ModifyParameter(param, val, out itemsAdd, GlobalData.UpdateType.INSERT);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
            }
            return dbExists;
        }

        //save hashkey
        public void saveHashkey()
        {
            // Rewrites HASHKEY on every DeviceInfo row with the controller's current hash. With no
            // row yet, nothing changes, and a missing file skips the update entirely.
            string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devClr.DevID) + DBFileName;
            if (File.Exists(path))
            {
               List<String> sqlString = new List<String>();
                sqlString.Add("begin transaction");
                sqlString.Add("update DeviceInfo set " + HASHKEY + "='" + devClr.GetHashValue() + "'");
                sqlString.Add("end transaction");
                List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
            }
        }

        //read hashkey
        public void readHashkey(string filepath)
        {
            // When the file exists, this locates the settings child and stores it in
            // eventAlarmObj, as the other readers do.
            string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devClr.DevID) + DBFileName;
            if (File.Exists(path))
            {
                foreach (var item in Parent.ChildList)
                {
                    if (item.ElementType == ElementType.EventsAndAlarmSettings)
                    {
                        eventAlarmObj = (EventsAndAlarmsSettings)item;
                        break;
                    }
                }
                const string selectQuery = "select * from DeviceInfo";
            }
        }

        /// <summary>
        /// A new row is appended. A row already present by List.Contains equality is inserted again
        /// at the index of its first match, so the list then holds it twice.
        /// </summary>
        public void addtoConfiguredRows(DataLoggngRow row)
        {
            if (!listConfiguredRows.Contains(row))
            {
                listConfiguredRows.Add(row);
            }
            else
            {
                listConfiguredRows.Insert(listConfiguredRows.IndexOf(row), row);
            }
        }

        /// <summary>
        /// List.Remove drops only the first matching entry; the return value reports whether one
        /// was found.
        /// </summary>
        public bool deleteConfiguredRows(DataLoggngRow row)
        {
            if (listConfiguredRows.Contains(row))
            {
                listConfiguredRows.Remove(row);
                return true;
            }
            return false;
        }

        public List<DataLoggngRow> getConfiguredRows()
        {
            // The live list is returned, so changes made by callers change this object's state.
            return listConfiguredRows;
        }

        /// <summary>
        /// Carries a rename into the stored point rows. The device id comes from the element key. A
        /// Channel rename replaces chAliasName values equal to oldName, and a MasterStation rename
        /// does the same for nodAliasName. Any other element type runs only the empty transaction,
        /// and a missing file does nothing.
        /// </summary>
        public static void updateDatalogConfigDB(string oldName, string newName, GlobalData.ElementType eleTyp, string eleKey)
        {
            try
            {
                List<String> sqlString = new List<String>();
                string devID = GlobalData.KeyGenerator.GetDeviceID(eleKey);
                string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + DBFileName;
                if (File.Exists(path))
                {
                    string connstring = "Data Source=" + path + ";Version=3;";
                    SQLiteConnection db_Connection = GenericFunctions.createConnection(connstring);
                    sqlString.Add("begin transaction");
                    switch (eleTyp) {
                        case GlobalData.ElementType.Channel:
                            sqlString.Add("update DataLogConfig set chAliasName= '" + EscapeSql(newName) + "' where chAliasName='" + EscapeSql(oldName) + "'");
                            break;

                        case GlobalData.ElementType.MasterStation:
                            sqlString.Add("update DataLogConfig set nodAliasName= '" + EscapeSql(newName) + "' where nodAliasName='" + EscapeSql(oldName) + "'");
                            break;

                    }

                    sqlString.Add("end transaction");
                    List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                    GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                    sqlString.Clear();
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Runs caller-built statements as one transaction on a fresh connection to the device's
        /// file. The statements run exactly as given, so any values inside them must already be
        /// escaped.
        /// </summary>
        public static void updateDB(List<string> queryList,string devID)
        {
            try
            {
                
                List<String> sqlString = new List<String>();
                string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + DBFileName;
                if (File.Exists(path))
                {
                    string connstring = "Data Source=" + path + ";Version=3;";
                    SQLiteConnection db_Connection = GenericFunctions.createConnection(connstring);
                    sqlString.Add("begin transaction");
                    sqlString.AddRange(queryList);
                    sqlString.Add("end transaction");
                    List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                    GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                    sqlString.Clear();
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// function to check if mfactor column exists in the db, 
		/// if so it means it's beta 13.2 version, 
		/// if not it's old version
		/// </summary>
		public static int isColumnExists(string columnName,string devID)
        {
            // Returns 1 when the DataLogConfig result includes the mfactor column and 0 otherwise.
            // It also returns 0 when the file is missing or the query throws.
            int retVal = 0;
            try
            {
                string selectQuery = string.Empty;
                string path = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + DBFileName;
                if (File.Exists(path))
                {
                    string connstring = "Data Source=" + path + ";Version=3;";
                    SQLiteConnection db_Connection = GenericFunctions.createConnection(connstring);
                    selectQuery = "select * from DataLogConfig";

                    DataTable dt = GenericFunctions.getDBValues(db_Connection, selectQuery);

                    if (dt.Columns.Contains(mfactor))
                        retVal = 1;
                    else
                        retVal = 0;
                }
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        #endregion

        #region cloud

        /// <summary>
        /// This function is to insert a row in the cloudconfiginfo table 
        /// </summary>
        /// <param name="cloudPoint"></param>
        public void insertCloudPointRow(EasyConnectObjects.CloudObjects.CloudConfigConstants.cloudPointStruct cloudPoint)
        {
            try
            {
                sqlString = new List<String>();
                sqlString.Add("begin transaction");
                String cloudConfigInfo = "CloudConfigInfo";
                // Insert or replace against the GP_ID primary key replaces any earlier row for the
                // same point. The column names are written literally here, while the table is
                // created from CloudConfigConstants, so both must name the same columns.
                string inputstring = "insert or replace into " + cloudConfigInfo + " ( GP_ID , TAGNAME , RESOURCE_TYPE , PREPARE_FOR_CLOUD , CLOUD_EVENT_ENABLE ) values ( "
                                                       + cloudPoint.gpID + " , "
                                                        + "'"+EscapeSql(cloudPoint.tagname)+"', "
                                                        + cloudPoint.resourceType + " , " 
                                                        + cloudPoint.prepareForCloud + " , "
                                                        + cloudPoint.enableEvent + ")";

                sqlString.Add(inputstring);
                sqlString.Add("end transaction");
                List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                sqlString.Clear();
            }
            catch (Exception exp)
            {
            }
        }

        /// <summary>
        /// This function is to load complete cloud pointlist
        /// </summary>
        /// <param name="QueryVal"></param>
        /// <returns></returns>
        public DataTable loadCloudPointList(string QueryVal)
        {
            DataTable dt = null;
            try
            {
                // Runs the caller's query on the shared connection; the result is null if it
                // throws.
                dt = GenericFunctions.getDBValues(db_Connection, QueryVal);
            }
            catch (Exception exp)
            {
            }
            return dt;
        }

        /// <summary>
        /// Writes all points as one multi-row insert or replace statement inside a transaction, so
        /// each GP_ID keeps only its latest values. The empty-list guard matters: with no points,
        /// trimming the separator would call Remove with a negative index and throw.
        /// </summary>
        public void insertCloudPointRowList(List<EasyConnectObjects.CloudObjects.CloudConfigConstants.cloudPointStruct> cloudPointList)
        {
            try
            {
                if (cloudPointList.Count > 0)
                {
                    sqlString = new List<String>();
                    sqlString.Add("begin transaction");
                    String cloudConfigInfo = "CloudConfigInfo";
                    string inputstring = "insert or replace into " + cloudConfigInfo + " ( GP_ID , TAGNAME , RESOURCE_TYPE , PREPARE_FOR_CLOUD , CLOUD_EVENT_ENABLE ) values " ;
                    string valuestr = "";
                    foreach (var item in cloudPointList)
                    {
                        valuestr += "(" + item.gpID + ",'" + EscapeSql(item.tagname) + "', "
                                         + item.resourceType + " , "
                                         + item.prepareForCloud + " , "
                                         + item.enableEvent + ")";
                        valuestr += " , ";
                    }
                    // Each tuple is followed by " , ", and removing the last two characters drops
                    // the final comma and space, leaving one space after the closing parenthesis.
                    // Two points give "(1,'A', 0 , 1 , 1) , (2,'B', 0 , 0 , 0) ".
                    valuestr = valuestr.Remove(valuestr.Length -2);
                    sqlString.Add(inputstring + valuestr);
                    sqlString.Add("end transaction");
                    List<SQLiteCommand> sqlCmd = new List<SQLiteCommand>();
                    GenericFunctions.insertValuesAtOnce(db_Connection, sqlString, sqlCmd);
                    sqlString.Clear();
                }
            }
            catch (Exception exp)
            {
            }
        }

        #endregion
    }
}
