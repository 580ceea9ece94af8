/*
 * Holds the fixed strings this module shares: grid column captions, the Hashtable keys used for a
 * point's logging parameters, and SQLite table, column and file names. DataLoggingStruct reads a
 * Hashtable keyed by those strings into typed fields. The static helpers build SQL text, quote
 * text values with escapeSqlValue, wrap each batch in begin and end transaction, and pass it to
 * GenericFunctions.insertValuesAtOnce or getSingleValue. Tables come from createDBTables, rows
 * from the insert helpers, and the isExists helpers return match counts. saveHashkey writes a
 * device's hash value into the DeviceInfo table of that device's event and alarm database.
 */
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.EventsAndAlarms
{
    public class EventAlarmConstants
    {
        // Resx captions
        public const string colChID = "Channel ID";
        public const string colChannel = "Channel";
        public const string colNode = "Node";
        public const string colTagname = "Tagname";
        public const string colGpID = "Gateway Point ID";
        public const string colDatalogging = "DataLogging";
        public const string colDesc = "Description";


        public const string colStatnDesc = "Station";
        public const string colBayDesc = "Bay";

        // Digital Alarms Column Captions
        public const string colDigAlarm = "Digital Alarms";
        public const string colDigOnStatDesc = "ON Status Description";
        public const string colDigOffStatDesc = "OFF Status Description";
        public const string colDigInterStatDesc = "Intermediate Status Description";
        public const string colDigFaultStatDesc = "Faulty Status Description";

        // Analog Alarms Column Captions
        public const string colAnlgAlm = "Analog Alarms";
        public const string colAnlgHHval = "HH Value";
        public const string colAnlgLLval = "LL Value";
        public const string colAnlgHval = "H Value";
        public const string colAnlgLval = "L Value ";

        public const string colAnlgHHStatDesc = "HH Status Description";
        public const string colAnlgLLStatDesc = "LL Status Description";
        public const string colAnlgHStatDesc = "H Status Description";
        public const string colAnlgLStatDesc = "L Status Description";

        public const string colMFACTOR = "Multiplication Factor";
        public const string colPrepareForCloud = "Prepare for Cloud";
        public const string colEnableEvent = "Enable Event";

        // Parameters Short Form for internal use
        public const string chID = "chID";
        /// <summary>
        /// These string values, not the constant names, are the keys DataLoggingStruct looks up;
        /// for example station is read under the key "stationDesc" and prepareForCloud under
        /// "prepareforCloud".
        /// </summary>
        public const string chAliasName = "chAliasName";
        public const string nodAliasName = "nodAliasName";
        public const string tagName = "tagName";
        public const string gpID = "gpID";
        public const string dataLoging = "dataLoging";
        public const string Disc = "Disc";
        public const string digAlm = "digAlm";
        public const string digOnStatDesc = "digOnStatDesc";
        public const string digOffStatDesc = "digOffStatDesc";
        public const string digInterStatDesc = "digInterStatDesc";
        public const string digFaultStatDesc = "digFaultStatDesc";

        public const string anlgAlm = "anlgAlm";
        public const string anlgHHVal = "anlgHHVal";
        public const string anlgLLVal = "anlgLLVal";
        public const string anlgHVal = "anlgHVal";
        public const string anlgLVal = "anlgLVal";
        public const string anlgHHStatDesc = "anlgHHStatDesc";
        public const string anlgLLStatDesc = "anlgLLStatDesc";
        public const string anlgHStatDesc = "anlgHStatDesc";
        public const string anlgLStatDesc = "anlgLStatDesc";
        public const string station = "stationDesc";
        public const string bay = "bayDesc";
        public const string mfactor = "mfactor";
        public const string prepareForCloud = "prepareforCloud";
        public const string enableEvent = "enableEvent";

        public const string resourceType = "resourceType";
        public const string startUp = "startUp";

        // Database and table details
        public const string DBTableStations = "StationList";
        public const string DBTableConfiguredStations = "ConfiguredStations";
        public const string DBTableBays = "Bays";
        public const string DBTableConfiguredBays = "ConfiguredBays";

        public const string DBcolNodeID = "NODEID";
        /// <summary>
        /// These names match the columns created in createDBTables, so the table ConfiguredStations
        /// holds a column that is also named ConfiguredStations, and the same holds for
        /// ConfiguredBays.
        /// </summary>
        public const string DBcolStationList = "Stations";
        public const string DBcolSelectedStations = "ConfiguredStations";
        public const string DBcolBayList = "Bays";
        public const string DBcolSelectedBays = "ConfiguredBays";

        // Fixed Event table
        public const string DBTableEventStates = "EventStates";

        // IEC61850 configured event table
        public const string DBTableConfiguredStates = "ConfiguredStates";
        /// <summary>
        /// Its columns, as created in createDBTables, are EventState, FC, Value and Type, which
        /// match the DBCol constants below.
        /// </summary>
        public const string DBTable61850EventStates = "DB61850EventStates";

        public const string DBcolisDefault = "isDefault";

        public const string DBColEventState = "EventState";
        public const string DBColEventFC = "FC";
        public const string DBColEventValue = "Value";
        public const string DBColEventType = "Type";

        public const string DBFileProjectStationBayList = "StationBayList.db";
        public const string DBFileDeviceStationBayList = "DeviceStationBayList.db";

        public const string DBTableDataLogConfig = "DataLogConfig";
        public const string DBTableDeviceInfo = "DeviceInfo";
        public const string DBTableNodeInfo = "NodeInfo";
        public const string ModelNode = "IEC61850EventStateModel";

        public const string EventNAME = "NAME";
        public const string EventFC = "FC";
        public const string EventTYPE = "TYPE";
        public const string EventVALUE = "VALUE";

        public struct DataLoggingStruct
        {
            // This structure will be used to fill the table at the startup
            // all the values pertaining to a data logging of a point will be fill with this data structure
            public int chID;
            public string channel;
            public string node;
            public string tagname;
            public int gpID;
            public int datalogging;
            public string Desc;

            public string stationDesc;  // Station Description
            public string bayDesc;      // Bay Description

            public int digAlarm;
            public string digOnStatDesc;
            public string digOffStatDesc;
            public string digInterStatDesc;
            public string digFaultStatDesc;

            public int anlgAlm;
            public string anlgHHval;
            public string anlgLLval;
            public string anlgHval;
            public string anlgLval;

            public string anlgHHStatDesc;
            public string anlgLLStatDesc;
            public string anlgHStatDesc;
            public string anlgLStatDesc;

            public string mfactor;
            public int prepareForCloud;
            public int enableEvent;

            public int resourceType;
            public int startUpVal;

            public System.Collections.Hashtable ParamValues;

            /// <summary>
            /// Keys read without a Contains check must be present. Hashtable returns null for a
            /// missing key, so calling ToString on it throws NullReferenceException. No exception
            /// is caught here, so it reaches whoever builds the struct. The Hashtable reference is
            /// stored as it is in ParamValues, so later changes to that table show through the
            /// field.
            /// </summary>
            public DataLoggingStruct(System.Collections.Hashtable values)
            {
                this.ParamValues = values;

                // Convert.ToInt16 limits the channel ID to -32768..32767, so an input such as
                // "40000" throws OverflowException even though the field is an int. A missing key
                // gives Convert.ToInt16(null), which is 0.
                this.chID = Convert.ToInt16(values[EventAlarmConstants.chID]);
                this.channel = values[chAliasName].ToString();
                this.node = values[nodAliasName].ToString();
                this.tagname = values[tagName].ToString();
                // A missing gpID becomes 0 because Convert.ToInt32(null) returns 0. A non-numeric
                // string such as "abc" throws FormatException.
                this.gpID = Convert.ToInt32(values[EventAlarmConstants.gpID]);

                if (values[dataLoging] == (object)string.Empty)
                    this.datalogging = 0;
                else
                    this.datalogging = Convert.ToInt32(values[dataLoging]);

                this.Desc = values[Disc].ToString();
                this.stationDesc = values[station].ToString();
                this.bayDesc = values[bay].ToString();

                // The digital and analog alarm keys are optional. When a key is absent the field
                // gets 0 or an empty string. When the key is present with a null value, the
                // ToString calls below still throw.
                if (values.Contains(digAlm))
                    this.digAlarm = Convert.ToInt32(values[digAlm]);
                else
                    digAlarm = 0;

                if (values.Contains(EventAlarmConstants.digOnStatDesc))
                    this.digOnStatDesc = values[EventAlarmConstants.digOnStatDesc].ToString();
                else
                    digOnStatDesc = "";

                if (values.Contains(EventAlarmConstants.digOffStatDesc))
                    this.digOffStatDesc = values[EventAlarmConstants.digOffStatDesc].ToString();
                else
                    digOffStatDesc = "";

                if (values.Contains(EventAlarmConstants.digInterStatDesc))
                    this.digInterStatDesc = values[EventAlarmConstants.digInterStatDesc].ToString();
                else
                    digInterStatDesc = "";

                if (values.Contains(EventAlarmConstants.digFaultStatDesc))
                    this.digFaultStatDesc = values[EventAlarmConstants.digFaultStatDesc].ToString();
                else
                    digFaultStatDesc = "";

                if (values.Contains(EventAlarmConstants.anlgAlm))
                    this.anlgAlm = Convert.ToInt32(values[EventAlarmConstants.anlgAlm]);
                else
                    this.anlgAlm = 0;

                // Analog thresholds stay as text and are not parsed, so a value such as "12.5" is
                // kept exactly as given.
                if (values.Contains(anlgHHVal))
                    this.anlgHHval = values[anlgHHVal].ToString();
                else
                    this.anlgHHval = "";

                if (values.Contains(anlgLLVal))
                    this.anlgLLval = values[anlgLLVal].ToString();
                else
                    this.anlgLLval = "";

                if (values.Contains(anlgHVal))
                    this.anlgHval = values[anlgHVal].ToString();
                else
                    this.anlgHval = "";

                if (values.Contains(anlgLVal))
                    this.anlgLval = values[anlgLVal].ToString();
                else
                    this.anlgLval = "";

                if (values.Contains(EventAlarmConstants.anlgHHStatDesc))
                    this.anlgHHStatDesc = values[EventAlarmConstants.anlgHHStatDesc].ToString();
                else
                    anlgHHStatDesc = "";

                if (values.Contains(EventAlarmConstants.anlgLLStatDesc))
                    this.anlgLLStatDesc = values[EventAlarmConstants.anlgLLStatDesc].ToString();
                else
                    anlgLLStatDesc = "";

                if (values.Contains(EventAlarmConstants.anlgHStatDesc))
                    this.anlgHStatDesc = values[EventAlarmConstants.anlgHStatDesc].ToString();
                else
                    anlgHStatDesc = "";

                if (values.Contains(EventAlarmConstants.anlgLStatDesc))
                    this.anlgLStatDesc = values[EventAlarmConstants.anlgLStatDesc].ToString();
                else
                    anlgLStatDesc = "";

                if (values.Contains(EventAlarmConstants.mfactor))
                    this.mfactor = values[EventAlarmConstants.mfactor].ToString();
                else
                    mfactor = "";

                // The key must be present, because ToString is called without a Contains check.
                // The empty-string test keeps Convert.ToInt32 from throwing FormatException: ""
                // gives 0 and "1" gives 1. The same pattern is repeated for enableEvent,
                // resourceType and startUp.
                if (values[EventAlarmConstants.prepareForCloud].ToString() == string.Empty)
                    this.prepareForCloud = 0;
                else
                    this.prepareForCloud = Convert.ToInt32(values[EventAlarmConstants.prepareForCloud].ToString());

                if (values[EventAlarmConstants.enableEvent].ToString() == string.Empty)
                    this.enableEvent = 0;
                else
                    this.enableEvent = Convert.ToInt32(values[EventAlarmConstants.enableEvent].ToString());

                if (values[EventAlarmConstants.resourceType].ToString() == string.Empty)
                    this.resourceType = 0;
                else
                    this.resourceType = Convert.ToInt32(values[EventAlarmConstants.resourceType].ToString());

                if (values[startUp].ToString() == string.Empty)
                    this.startUpVal = 0;
                else
                    this.startUpVal = Convert.ToInt32(values[startUp].ToString());
            }

            public int getDataloggingValue()
            {
                int values = 0;

                return values;
            }

            public int getDigitalAlarmVal()
            {
                int values = 0;

                return values;
            }
        }

        /// <summary>
        /// Instantaneous through Alarm are each a single bit: 1, 2, 4 and 8.
        /// </summary>
        public enum DataLoggingType
        {
            Instantaneous = 1,
            Historic = 2,
            Event = 4,
            Alarm = 8,
            All = 9
        }

        /// <summary>
        /// Each state is a distinct bit, so states can be combined and tested separately; for
        /// example ON | FAULTY = 2 + 4 = 6.
        /// </summary>
        public enum DigitalAlarm
        {
            OFF = 1,
            ON = 2,
            FAULTY = 4,
            INTERMEDIATE = 8
        }

        /// <summary>
        /// Each level is a distinct bit; for example HHValue | LValue = 1 + 8 = 9, and both parts
        /// can be recovered with a bitwise AND.
        /// </summary>
        public enum AnalogAlarm
        {
            HHValue = 1,
            LLValue = 2,
            HValue = 4,
            LValue = 8
        }

        /// <summary>
        /// Members without a value number on from the one before, so NPOINTS_MISMATCH is 2 and
        /// ALIASNAME_MISMATCH is 3.
        /// </summary>
        public enum ErrorNumber
        {
            GPC_NO_ERROR = 0,
            GPCNO_MISMATCH = 1,
            NPOINTS_MISMATCH,
            ALIASNAME_MISMATCH
        }

        /// <summary>
        /// The field is static, so one value is shared by every reader of this class for the life
        /// of the process.
        /// </summary>
        public static bool refreshDGVRows = false;

        // Doubles single quotes so a text value stays a literal inside the query
        private static string escapeSqlValue(string text)
        {
            // A null input is returned as null. When it is concatenated into a query, C# turns it
            // into an empty string, which gives the literal ''. For example, Bay 'A' becomes Bay
            // ''A'', and SQLite reads that back as the original text.
            return text == null ? text : text.Replace("'", "''");
        }

        /// <summary>
        /// Builds a batch of begin, then the CREATE for the named table, then end. A name that
        /// matches no case leaves only begin and end, an empty transaction. IF NOT EXISTS lets
        /// callers repeat this for a table that already exists. Any exception is caught and
        /// dropped, so the call returns normally either way.
        /// </summary>
        public static void createDBTables(string tableName, System.Data.SQLite.SQLiteConnection dbconnectn)
        {
            try
            {
                System.Collections.Generic.List<string> DBqries = new System.Collections.Generic.List<string>();
                DBqries.Add("begin transaction");
                switch (tableName)
                {
                    case DBTableStations:
                        DBqries.Add("CREATE TABLE IF NOT EXISTS StationList (Stations VARCHAR(255))");
                        break;
                    case DBTableConfiguredStations:
                        DBqries.Add("CREATE TABLE IF NOT EXISTS ConfiguredStations (NODEID INT,ConfiguredStations VARCHAR(255),isDefault BOOLEAN)");
                        break;
                    case DBTableBays:
                        DBqries.Add("CREATE TABLE IF NOT EXISTS Bays (Bays VARCHAR(255))");
                        break;
                    case DBTableConfiguredBays:
                        DBqries.Add("CREATE TABLE IF NOT EXISTS ConfiguredBays (NODEID INT,ConfiguredBays VARCHAR(255),isDefault BOOLEAN)");
                        break;

                    case DBTableEventStates:
                        DBqries.Add("CREATE TABLE IF NOT EXISTS EventStates (EventState VARCHAR(36))");
                        break;

                    case DBTableConfiguredStates:
                        DBqries.Add("CREATE TABLE IF NOT EXISTS ConfiguredStates (EventState VARCHAR(36))");
                        break;

                    case DBTable61850EventStates:
                        DBqries.Add("CREATE TABLE IF NOT EXISTS DB61850EventStates (EventState VARCHAR(36),FC VARCHAR(36),Value VARCHAR(36),Type VARCHAR(36))");
                        // The DELETE runs on every call for this table, including when the table
                        // already existed, so its old rows are removed in the same transaction
                        // that ensures it exists.
                        DBqries.Add("DELETE FROM DB61850EventStates");
                        break;
                }
                DBqries.Add("end transaction");
                System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand> DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                // The query list is passed to insertValuesAtOnce together with a new, empty
                // command list.
                EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(dbconnectn, DBqries, DBCommandgrp);
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Only StationList and Bays are handled; any other table name does nothing. The tables as
        /// createDBTables makes them have no key or unique constraint, so "insert or replace" has
        /// no row to replace and adds one. isStationBayExists gives the count needed for a
        /// duplicate check.
        /// </summary>
        public static void insertStationBay(string tableName, System.Data.SQLite.SQLiteConnection dbconnectn, string value)
        {
            try
            {
                System.Collections.Generic.List<string> DBqries = new System.Collections.Generic.List<string>();
                switch (tableName)
                {
                    case DBTableStations:
                        DBqries.Add("begin transaction");
                        DBqries.Add("insert or replace into " + tableName + " (Stations) values ('" + escapeSqlValue(value) + "')");
                        DBqries.Add("end transaction");
                        System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand> DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                        EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(dbconnectn, DBqries, DBCommandgrp);
                        DBqries.Clear();
                        break;
                    case DBTableBays:
                        DBqries.Add("begin transaction");
                        DBqries.Add("insert or replace into " + tableName + " (Bays) values ('" + escapeSqlValue(value) + "')");
                        DBqries.Add("end transaction");
                        DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                        EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(dbconnectn, DBqries, DBCommandgrp);
                        DBqries.Clear();
                        break;
                }
            }
            catch (System.Exception) { }
        }


        /// <summary>
        /// Adds a configured station or bay for one node. isDefault is stored as the text 'TRUE' or
        /// 'FALSE' in the BOOLEAN column. When isDefault is true, this node's rows are first set to
        /// 'FALSE'. For example, adding a default for nodeNo 3 clears every row where NODEID=3 and
        /// then inserts the new row as 'TRUE', so this call leaves one 'TRUE' row for that node.
        /// </summary>
        public static void insertConfiguredStationBay(string tableName, System.Data.SQLite.SQLiteConnection dbconnectn, string value, bool isDefault, int nodeNo)
        {
            try
            {
                System.Collections.Generic.List<string> DBqries = new System.Collections.Generic.List<string>();
                switch (tableName)
                {
                    case DBTableConfiguredStations:
                        DBqries.Add("begin transaction");
                        if (isDefault)
                        {
                            // The update must come before the insert. In the other order it would
                            // also clear the row just added. Both statements share one
                            // transaction.
                            DBqries.Add("update " + tableName + " set isDefault='FALSE' where NODEID=" + nodeNo);
                            DBqries.Add("insert or replace into " + tableName + " (NODEID,ConfiguredStations,isDefault) values (" + nodeNo + ",'" + escapeSqlValue(value) + "','TRUE')");
                        }
                        else
                            DBqries.Add("insert or replace into " + tableName + " (NODEID,ConfiguredStations,isDefault) values (" + nodeNo + ",'" + escapeSqlValue(value) + "','FALSE')");
                        DBqries.Add("end transaction");
                        System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand> DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                        EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(dbconnectn, DBqries, DBCommandgrp);
                        DBqries.Clear();
                        break;
                    case DBTableConfiguredBays:
                        DBqries.Add("begin transaction");
                        if (isDefault)
                        {
                            DBqries.Add("update " + tableName + " set isDefault='FALSE' where NODEID=" + nodeNo);
                            DBqries.Add("insert or replace into " + tableName + " (NODEID,ConfiguredBays,isDefault) values (" + nodeNo + ",'" + escapeSqlValue(value) + "','TRUE')");
                        }
                        else
                            DBqries.Add("insert or replace into " + tableName + " (NODEID,ConfiguredBays,isDefault) values (" + nodeNo + ",'" + escapeSqlValue(value) + "','FALSE')");
                        DBqries.Add("end transaction");
                        DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                        EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(dbconnectn, DBqries, DBCommandgrp);
                        DBqries.Clear();
                        break;
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Returns how many rows match, or 0 for a table name with no case or when an exception is
        /// caught. For the configured tables the match also needs NODEID, so the same station
        /// configured under node 1 and node 2 counts once for each node.
        /// </summary>
        public static int isStationBayExists(string tableName, System.Data.SQLite.SQLiteConnection dbconnectn, string value, int nodeNo)
        {
            int count = 0;
            try
            {
                string getcountQry = string.Empty;
                switch (tableName)
                {
                    case DBTableConfiguredStations:
                        getcountQry = "select count(*) from " + tableName + " where NODEID=" + nodeNo + " and ConfiguredStations='" + escapeSqlValue(value) + "'";
                        count = EasyConnect.GlobalData.GenericFunctions.getSingleValue(dbconnectn, getcountQry);
                        break;
                    case DBTableConfiguredBays:
                        getcountQry = "select count(*) from " + tableName + " where NODEID=" + nodeNo + " and ConfiguredBays='" + escapeSqlValue(value) + "'";
                        count = EasyConnect.GlobalData.GenericFunctions.getSingleValue(dbconnectn, getcountQry);
                        break;

                    case DBTableStations:
                        getcountQry = "select count(*) from " + tableName + " where Stations='" + escapeSqlValue(value) + "'";
                        count = EasyConnect.GlobalData.GenericFunctions.getSingleValue(dbconnectn, getcountQry);
                        break;
                    case DBTableBays:
                        getcountQry = "select count(*) from " + tableName + " where Bays='" + escapeSqlValue(value) + "'";
                        count = EasyConnect.GlobalData.GenericFunctions.getSingleValue(dbconnectn, getcountQry);
                        break;
                }


            }
            catch (System.Exception) { }
            return count;
        }

        /// <summary>
        /// For DB61850EventStates, values[0..3] are EventState, FC, Value and Type. The other two
        /// tables read only values[0]. An array that is too short, or a null element, throws inside
        /// the try, so nothing is inserted and the caller gets no signal.
        /// </summary>
        public static void insertEvents(string tableName, System.Data.SQLite.SQLiteConnection dbconnectn, object[] values)
        {
            try
            {
                System.Collections.Generic.List<string> DBqries = new System.Collections.Generic.List<string>();
                switch (tableName)
                {
                    case DBTable61850EventStates:
                        DBqries.Add("begin transaction");
                        DBqries.Add("insert or replace into " + tableName + " (EventState,FC,Value,Type) values ('" + escapeSqlValue(values[0].ToString()) + "','" + escapeSqlValue(values[1].ToString()) +
                                                                          "','" + escapeSqlValue(values[2].ToString()) + "','" + escapeSqlValue(values[3].ToString()) + "')");
                        DBqries.Add("end transaction");
                        System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand> DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                        EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(dbconnectn, DBqries, DBCommandgrp);
                        DBqries.Clear();
                        break;

                    case DBTableEventStates:
                        DBqries.Add("begin transaction");
                        DBqries.Add("insert or replace into " + tableName + " (EventState) values ('" + escapeSqlValue(values[0].ToString()) + "')");
                        DBqries.Add("end transaction");
                        DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                        EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(dbconnectn, DBqries, DBCommandgrp);
                        DBqries.Clear();
                        break;

                    case DBTableConfiguredStates:
                        DBqries.Add("begin transaction");
                        DBqries.Add("insert or replace into " + tableName + " (EventState) values ('" + escapeSqlValue(values[0].ToString()) + "')");
                        DBqries.Add("end transaction");
                        DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                        EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(dbconnectn, DBqries, DBCommandgrp);
                        DBqries.Clear();
                        break;
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// For DB61850EventStates the match uses EventState, FC and Value but not Type. Two rows
        /// that differ only in Type, such as ("stVal","ST","1","BOOLEAN") and
        /// ("stVal","ST","1","INT"), count as the same event. The other tables match on values[0]
        /// alone.
        /// </summary>
        public static int isEventExists(string tableName, System.Data.SQLite.SQLiteConnection dbconnectn, object[] values)
        {
            int count = 0;
            try
            {
                string getcountQry = string.Empty;
                switch (tableName)
                {
                    case DBTable61850EventStates:
                        getcountQry = "select count(*) from " + tableName + " where EventState='" + escapeSqlValue(values[0].ToString()) + "' and FC='" + escapeSqlValue(values[1].ToString()) +
                                      "' and Value='" + escapeSqlValue(values[2].ToString()) + "'";
                        count = EasyConnect.GlobalData.GenericFunctions.getSingleValue(dbconnectn, getcountQry);
                        break;

                    case DBTableEventStates:
                        getcountQry = "select count(*) from " + tableName + " where EventState='" + escapeSqlValue(values[0].ToString()) + "'";
                        count = EasyConnect.GlobalData.GenericFunctions.getSingleValue(dbconnectn, getcountQry);
                        break;

                    case DBTableConfiguredStates:
                        getcountQry = "select count(*) from " + tableName + " where EventState='" + escapeSqlValue(values[0].ToString()) + "'";
                        count = EasyConnect.GlobalData.GenericFunctions.getSingleValue(dbconnectn, getcountQry);
                        break;
                }
            }
            catch (System.Exception) { }
            return count;
        }

        /// <summary>
        /// Builds the device's database path from the folder returned for devID plus
        /// EventAndAlarmDB.DBFileName, then calls createDB and opens a connection string for SQLite
        /// version 3. Only the update runs inside try; exceptions from building the path or the
        /// connection reach the caller.
        /// </summary>
        public static void saveHashkey(string devID, EasyConnect.Configuration.DeviceMgmt.DeviceController devClr)
        {
            string devDBpath = EasyConnect.DBManagement.ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + EventAndAlarmDB.DBFileName;
            EasyConnect.GlobalData.GenericFunctions.createDB(devDBpath);
            string devConnString = "Data Source=" + devDBpath + ";Version=3;";
            System.Data.SQLite.SQLiteConnection DBConnec = EasyConnect.GlobalData.GenericFunctions.createConnection(devConnString);
            if (System.IO.File.Exists(devDBpath))
            {
                System.Collections.Generic.List<string> DBqrieshash = new System.Collections.Generic.List<string>();
                DBqrieshash.Add("begin transaction");
                // The update has no WHERE clause, so it sets HASHKEY on every row of DeviceInfo.
                DBqrieshash.Add("update DeviceInfo set HASHKEY='" + devClr.GetHashValue() + "'");
                DBqrieshash.Add("end transaction");
                System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand> DBCommandgrp = new System.Collections.Generic.List<System.Data.SQLite.SQLiteCommand>();
                // A database that createDB has just made empty, as for an imported device, has no
                // DeviceInfo table yet; the save goes on without the hash.
                try
                {
                    EasyConnect.GlobalData.GenericFunctions.insertValuesAtOnce(DBConnec, DBqrieshash, DBCommandgrp);
                }
                catch (System.Exception) { }
            }
        }
    }
}
