/*
 * Creates a fresh SQLite database for one device configuration and fills it in a fixed order.
 * initializeBasics deletes any old file and creates the tables. It then hands itself to XmlParser,
 * which calls back into the public insert methods while the connection exists. The protocol names
 * are added last, as an update of the channel rows. Every insert goes through run or
 * runWithParameters, which open the shared connection, write one transaction and close it again,
 * so each callback is all-or-nothing on its own. Once initializeBasics returns the connection is
 * disposed, so the insert methods only work during that call.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Xml;
using EasyConnect.GlobalData;

namespace EasyConnect.DBManagement.DBConversions
{
    /// <summary>
    /// Writes a device configuration (Config.xml) into a SQLite database: XmlParser reads the file
    /// and hands each part to the insert methods here. Table names come from
    /// Constants.getDBTableName; the node types passed in are its numbers.
    /// </summary>
    class XmlToDBConverter
    {
        private readonly string devID;
        /// <summary>
        /// Created in initializeBasics and disposed at its end. It stays closed between batches
        /// because run and runWithParameters open and close it themselves.
        /// </summary>
        private SQLiteConnection db_Connection;

        public XmlToDBConverter(string deviceID)
        {
            devID = deviceID;
        }

        /// <summary>
        /// Builds dbFile afresh from xmlFile: general parameters, channels with their nodes,
        /// profiles and objects, then the mappings.
        /// </summary>
        public void initializeBasics(string dbFile, string xmlFile)
        {
            // The old file goes first because createTables uses plain CREATE TABLE, which fails on
            // a database that already has those tables.
            if (File.Exists(dbFile))
                File.Delete(dbFile);
            GenericFunctions.createDB(dbFile);
            db_Connection = GenericFunctions.createConnection("Data Source=" + dbFile + ";Version=3;");
            createTables();
            try
            {
                // The parser calls back into the insert methods of this converter.
                // insertProtocolNames comes after it because it only updates channel rows that
                // must already exist, and an update with no matching chID changes nothing.
                XmlParser parser = new XmlParser(xmlFile, this);
                parser.insertConverter();
                parser.insertChannel();
                parser.insertConversions();
                insertProtocolNames(xmlFile);
            }
            finally
            {
                // Runs even when parsing throws. Clearing the pools releases connections that
                // System.Data.SQLite keeps pooled, so the file is not held open after the method.
                db_Connection.Close();
                db_Connection.Dispose();
                SQLiteConnection.ClearAllPools();
            }
        }

        /// <summary>
        /// Keeps each channel's protocol (its Name attribute), which DBToXmlConverter writes back.
        /// </summary>
        private void insertProtocolNames(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            List<object[]> rows = new List<object[]>();
            // Only the first CONFIGURATION element is read. When the file has none,
            // SelectSingleNode returns null and this loop throws.
            foreach (XmlNode chn in doc.SelectSingleNode("//CONFIGURATION").ChildNodes)
            {
                // Only elements named like Channel-3 that carry a Name attribute count. The suffix
                // becomes the chID, e.g. Channel-3 gives 3, and a non-numeric suffix makes
                // Convert.ToInt32 throw before anything is written.
                if (chn.NodeType == XmlNodeType.Element && chn.Name.StartsWith("Channel-") && chn.Attributes["Name"] != null)
                    rows.Add(new object[] { chn.Attributes["Name"].Value, Convert.ToInt32(chn.Name.Replace("Channel-", string.Empty)) });
            }
            runWithParameters("update " + table(2) + " set protocolName = @p0 where chID = @p1", rows);
        }

        /// <summary>
        /// All tables are created in one transaction through run, so one failing statement leaves
        /// none of them. The numbered tables take their names from Constants.getDBTableName, while
        /// mapTable and mapAttrTable have fixed names. attr and keys are column lists shared by
        /// several tables, so editing either changes every table built from it.
        /// </summary>
        private void createTables()
        {
            string attr = "attrName VARCHAR(50), attrValue TEXT";
            string keys = "key1 TEXT, key2 TEXT, key3 TEXT, key4 TEXT";
            List<string> sql = new List<string>();
            sql.Add("CREATE TABLE " + table(1) + " (" + attr + ", status INTEGER)");
            sql.Add("CREATE TABLE " + table(2) + " (chID INTEGER PRIMARY KEY, port INTEGER, chType INTEGER, protocolName TEXT)");
            sql.Add("CREATE TABLE " + table(3) + " (chID INTEGER, paramNo INTEGER, " + attr + ")");
            sql.Add("CREATE TABLE " + table(4) + " (nodeID INTEGER PRIMARY KEY, chID INTEGER, nodeType INTEGER)");
            sql.Add("CREATE TABLE " + table(5) + " (nodeID INTEGER, paramNo INTEGER, " + attr + ")");
            sql.Add("CREATE TABLE " + table((int)Constants.NODE_TYPE.PROFILE) + " (gpID INTEGER, nodeID INTEGER, chID INTEGER, nodeType INTEGER, typeID INTEGER, " + keys +
                ", isDiag TEXT, nChars TEXT, deadBand TEXT, description TEXT, selRequired TEXT)");
            sql.Add("CREATE TABLE " + table((int)Constants.NODE_TYPE.PROFILE_ATTRIBUTE) + " (gpID INTEGER, " + attr + ")");
            sql.Add("CREATE TABLE " + table((int)Constants.NODE_TYPE.ASSOCIATION) + " (nodeID INTEGER, associationID INTEGER, " + attr + ")");
            sql.Add("CREATE TABLE " + table((int)Constants.NODE_TYPE.MODEL_OBJECT) + " (nodeID INTEGER, ObjectId INTEGER, " + attr + ")");
            sql.Add("CREATE TABLE " + table((int)Constants.NODE_TYPE.CAPTURE_OBJECT) + " (nodeID INTEGER, ObjectId INTEGER, captureObjectID INTEGER, " + attr + ")");
            sql.Add("CREATE TABLE " + table((int)Constants.NODE_TYPE.SAP) + " (nodeID INTEGER, ObjectId INTEGER, sapObjectID INTEGER, " + attr + ")");
            sql.Add("CREATE TABLE mapTable (gpID INTEGER, srcNodeID INTEGER, srcNodeType INTEGER, destNodeID INTEGER, destNodeType INTEGER, " +
                "srcChID INTEGER, destChID INTEGER, " + keys + ", typeID TEXT, description TEXT, selRequired TEXT)");
            sql.Add("CREATE TABLE mapAttrTable (gpID INTEGER, destNodeID INTEGER, " + attr + ")");
            run(sql);
        }

        private static string table(int nodeType)
        {
            return Constants.getDBTableName(nodeType);
        }

        /// <summary>
        /// Runs the statements in one transaction; unlike GenericFunctions.insertValuesAtOnce a
        /// failing statement is not swallowed.
        /// </summary>
        private void run(List<string> statements)
        {
            // Each call opens the connection itself. If any statement throws, the using block is
            // left without Commit, so disposing the transaction rolls back the whole batch;
            // finally then closes the connection and the exception reaches the caller.
            db_Connection.Open();
            try
            {
                using (SQLiteTransaction tr = db_Connection.BeginTransaction())
                {
                    foreach (string statement in statements)
                    {
                        new SQLiteCommand(statement, db_Connection, tr).ExecuteNonQuery();
                    }
                    tr.Commit();
                }
            }
            finally
            {
                db_Connection.Close();
            }
        }

        private void runWithParameters(string statement, List<object[]> rows)
        {
            db_Connection.Open();
            try
            {
                using (SQLiteTransaction tr = db_Connection.BeginTransaction())
                {
                    foreach (object[] values in rows)
                    {
                        // A fresh command per row keeps the parameters of one row from mixing with
                        // those of the next.
                        SQLiteCommand cmd = new SQLiteCommand(statement, db_Connection, tr);
                        for (int i = 0; i < values.Length; i++)
                            cmd.Parameters.AddWithValue("@p" + i, values[i]);
                        cmd.ExecuteNonQuery();
                    }
                    tr.Commit();
                }
            }
            finally
            {
                db_Connection.Close();
            }
        }

        /// <summary>
        /// Each dictionary entry becomes one row, and every row gets the same projectStatus.
        /// </summary>
        public void insertGeneralNode(Dictionary<string, string> generalParams, int projectStatus)
        {
            List<object[]> rows = new List<object[]>();
            foreach (KeyValuePair<string, string> kv in generalParams)
                rows.Add(new object[] { kv.Key, kv.Value, projectStatus });
            runWithParameters("insert into " + table(1) + " (attrName,attrValue,status) values (@p0,@p1,@p2)", rows);
        }

        /// <summary>
        /// Each value list is [port, channel type].
        /// </summary>
        public void insertChannels(Dictionary<int, List<int>> channels, int nodeType)
        {
            List<object[]> rows = new List<object[]>();
            foreach (KeyValuePair<int, List<int>> kv in channels)
                rows.Add(new object[] { kv.Key, kv.Value[0], kv.Value[1] });
            runWithParameters("insert into " + table(nodeType) + " (chID,port,chType) values (@p0,@p1,@p2)", rows);
        }

        public void insertChannelParams(Dictionary<int, List<string>> channelParams, int nodeType, int chID)
        {
            insertNumberedParams(channelParams, nodeType, "chID", chID);
        }

        /// <summary>
        /// Writes all given node IDs for one channel and one node type. The table is always
        /// table(4) whatever nodeType is; nodeType only fills the column.
        /// </summary>
        public void insertStation(List<int> nodeIDs, int chID, int nodeType)
        {
            List<object[]> rows = new List<object[]>();
            foreach (int nodeID in nodeIDs)
                rows.Add(new object[] { nodeID, chID, nodeType });
            runWithParameters("insert into " + table(4) + " (nodeID,chID,nodeType) values (@p0,@p1,@p2)", rows);
        }

        public void insertStationParams(Dictionary<int, List<string>> stationParams, int nodeType, int nodeID)
        {
            insertNumberedParams(stationParams, nodeType, "nodeID", nodeID);
        }

        /// <summary>
        /// Entries are [name, value] by position; positions that were no element come as empty
        /// lists and are skipped.
        /// </summary>
        private void insertNumberedParams(Dictionary<int, List<string>> parameters, int nodeType, string idColumn, int id)
        {
            List<object[]> rows = new List<object[]>();
            foreach (KeyValuePair<int, List<string>> kv in parameters)
            {
                // For example, {3: ["PN", "20000"], 4: []} writes one row (id, 3, "PN", "20000")
                // and skips key 4. The dictionary key is kept as paramNo, so gaps stay visible,
                // and entries past the second are ignored.
                if (kv.Value.Count >= 2)
                    rows.Add(new object[] { id, kv.Key, kv.Value[0], kv.Value[1] });
            }
            runWithParameters("insert into " + table(nodeType) + " (" + idColumn + ",paramNo,attrName,attrValue) values (@p0,@p1,@p2,@p3)", rows);
        }

        /// <summary>
        /// This method and the profile, attribute, object and mapping methods below take finished
        /// SQL from the caller and run it as given, one transaction per call.
        /// </summary>
        public void insertProfile(List<string> sql)
        {
            run(sql);
        }

        public void insertProfileParams(List<string> sql)
        {
            run(sql);
        }

        public void insertAssociationParams(List<string> sql)
        {
            run(sql);
        }

        public void insertObjectParams(List<string> sql)
        {
            run(sql);
        }

        public void insertCaptureObjectParams(List<string> sql)
        {
            run(sql);
        }

        public void insertSAPObjectParams(List<string> sql)
        {
            run(sql);
        }

        public void insertMappedRows(List<string> sql)
        {
            run(sql);
        }

        public void insertMappedRowsAttributes(List<string> sql)
        {
            run(sql);
        }
    }
}
