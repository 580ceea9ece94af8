/*
 * Keeps custom protocol definitions in three SQLite tables and reads or rewrites them as whole
 * sets. Every read goes through read, which opens the chosen file with open so that the tables
 * exist, then loads the result into a DataTable before the connection closes.
 * getCustomProtocolDetails builds each protocol from its protocol row, its parameter rows grouped
 * by object type and its firmware rows. insertValuesFromConf writes the same shape back, deleting
 * all rows first inside one transaction. Display lists are stored as tab-separated text by
 * writeDisplayList and parsed back by readDisplayList, so those two must change together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Text;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.DBManagement.ProtocolDBManagement
{
    /// <summary>
    /// The custom (API) protocols: their names, GUIDs, default parameters per object type and
    /// firmware files. They live in the application database (DB_NAME in DB_PATH); an exported
    /// .api file is a database of the same tables. An empty file name means the application
    /// database.
    /// </summary>
    public class ProtocolDBController
    {
        private const string ProtocolTable = "customProtocolTable";
        private const string ParamTable = "customParamTable";
        private const string FirmwareTable = "customFirmwareTable";

        /// <summary>
        /// Created on the first call to Instance. The class holds no other state, and every method
        /// opens its own connection.
        /// </summary>
        private static ProtocolDBController instance;

        public static ProtocolDBController Instance()
        {
            if (instance == null)
                instance = new ProtocolDBController();
            return instance;
        }

        private static string dbFile(string file)
        {
            // Null and empty both mean the application database; getGUID and getProtocolID always
            // pass string.Empty.
            if (string.IsNullOrEmpty(file))
                return ApplicationData.DB_PATH() + "\\" + ApplicationData.DB_NAME;
            return file;
        }

        private static SQLiteConnection open(string file)
        {
            string path = dbFile(file);
            GenericFunctions.createDB(path);
            SQLiteConnection cnn = new SQLiteConnection("Data Source=" + path + ";Version=3;");
            cnn.Open();
            // The tables are created if missing on every open, so a new file, or one without them,
            // can be queried at once and simply returns no rows. protocolID is INTEGER PRIMARY
            // KEY, so SQLite assigns it when an insert leaves it out, which insertValuesFromConf
            // relies on. The caller owns the returned open connection and must dispose it.
            foreach (string sql in new string[] {
                "CREATE TABLE IF NOT EXISTS " + ProtocolTable + " (protocolID INTEGER PRIMARY KEY, protocolName TEXT, gpcID INTEGER, type INTEGER, GUID TEXT)",
                "CREATE TABLE IF NOT EXISTS " + ParamTable + " (protocolID INTEGER, objType INTEGER, paramNo INTEGER, paramKey TEXT, headerText TEXT, " +
                    "xmlNodeName TEXT, xmlInnerText TEXT, cellValue TEXT, defaultValue TEXT, rowColIndex INTEGER, xmlIndex INTEGER, " +
                    "displayControl INTEGER, dataType INTEGER, isCellEnabled INTEGER, format TEXT, displayList TEXT)",
                "CREATE TABLE IF NOT EXISTS " + FirmwareTable + " (protocolID INTEGER, version TEXT, devName TEXT, fileName TEXT, file BLOB)" })
            {
                new SQLiteCommand(sql, cnn).ExecuteNonQuery();
            }
            return cnn;
        }

        private static DataTable read(string file, string sql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection cnn = open(file))
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, cnn);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                    dt.Load(reader);
            }
            return dt;
        }

        /// <summary>
        /// Protocol GUID to its fields: ProtocolID, ProtocolName, GPCID, Type and GUID.
        /// </summary>
        public Dictionary<string, Hashtable> getProtocolList(string file)
        {
            Dictionary<string, Hashtable> list = new Dictionary<string, Hashtable>();
            // Rows come in protocolID order and are keyed by GUID, so when two rows share a GUID
            // the later one replaces the earlier. A NULL gpcID or type makes Convert.ToInt32
            // throw.
            foreach (DataRow dr in read(file, "select * from " + ProtocolTable + " order by protocolID").Rows)
            {
                Hashtable values = new Hashtable();
                values["ProtocolID"] = Convert.ToInt32(dr["protocolID"]);
                values["ProtocolName"] = dr["protocolName"].ToString();
                values["GPCID"] = Convert.ToInt32(dr["gpcID"]);
                // Stored boxed as ChannelType, which lets getCustomProtocolDetails unbox it with a
                // plain cast.
                values["Type"] = (ChannelType)Convert.ToInt32(dr["type"]);
                values["GUID"] = dr["GUID"].ToString();
                list[dr["GUID"].ToString()] = values;
            }
            return list;
        }

        /// <summary>
        /// Protocol GUID to the protocol with its default parameters and firmware.
        /// </summary>
        public Dictionary<string, CustomProcotocolDetails> getCustomProtocolDetails(string file)
        {
            Dictionary<string, CustomProcotocolDetails> list = new Dictionary<string, CustomProcotocolDetails>();
            // Each protocol costs two more reads of the same file: one for its parameters and one
            // for its firmware.
            foreach (Hashtable values in getProtocolList(file).Values)
            {
                CustomProcotocolDetails details = new CustomProcotocolDetails();
                details.protocolID = (int)values["ProtocolID"];
                details.protocolName = (string)values["ProtocolName"];
                details.gpcID = (int)values["GPCID"];
                details.type = (ChannelType)values["Type"];
                details.GUID = (string)values["GUID"];
                details.ObjDetails = getObjectDetails(file, details.protocolID);
                details.firmDetails = getFirmwareDetails(file, details.protocolID);
                list[details.GUID] = details;
            }
            return list;
        }

        /// <summary>
        /// Groups the parameter rows by objType, creating an ObjectDetails the first time a type
        /// appears. Because rows are ordered by objType and paramNo, each paramlist comes back in
        /// the order insertValuesFromConf wrote it. A protocol with no parameter rows gives an
        /// empty list.
        /// </summary>
        private List<ObjectDetails> getObjectDetails(string file, int protocolID)
        {
            Dictionary<ObjectType, ObjectDetails> objects = new Dictionary<ObjectType, ObjectDetails>();
            foreach (DataRow dr in read(file, "select * from " + ParamTable + " where protocolID = @p0 order by objType, paramNo", protocolID).Rows)
            {
                ObjectType type = (ObjectType)Convert.ToInt32(dr["objType"]);
                if (!objects.ContainsKey(type))
                {
                    ObjectDetails od = new ObjectDetails();
                    od.objType = type;
                    od.paramlist = new List<Parameter>();
                    objects.Add(type, od);
                }
                Parameter p = new Parameter();
                p.Key = dr["paramKey"].ToString();
                p.HeaderText = dr["headerText"].ToString();
                p.XmlNodeName = dr["xmlNodeName"].ToString();
                p.XmlInnerText = dr["xmlInnerText"].ToString();
                p.CellValue = dr["cellValue"].ToString();
                // A NULL defaultValue stays null. The other text columns turn NULL into an empty
                // string through DBNull.ToString. insertParameter writes null back as NULL, so
                // this difference survives a round trip.
                p.defaultValue = dr["defaultValue"] == DBNull.Value ? null : dr["defaultValue"].ToString();
                p.RowColIndex = Convert.ToInt32(dr["rowColIndex"]);
                p.XmlIndex = Convert.ToInt32(dr["xmlIndex"]);
                p.DisplayControl = (GridViewControlType)Convert.ToInt32(dr["displayControl"]);
                p.Datatype = (DataType)Convert.ToInt32(dr["dataType"]);
                // insertParameter stores 1 or 0, and any nonzero value reads back as true.
                p.IsCellEnabled = Convert.ToInt32(dr["isCellEnabled"]) != 0;
                p.Format = dr["format"].ToString();
                p.DisplayList = readDisplayList(dr["displayList"].ToString());
                objects[type].paramlist.Add(p);
            }
            return new List<ObjectDetails>(objects.Values);
        }

        /// <summary>
        /// Always reads the application database.
        /// </summary>
        public List<FirmwareDetails> getFirmwareDetails(int protocolID)
        {
            return getFirmwareDetails(string.Empty, protocolID);
        }

        private List<FirmwareDetails> getFirmwareDetails(string file, int protocolID)
        {
            List<FirmwareDetails> list = new List<FirmwareDetails>();
            foreach (DataRow dr in read(file, "select * from " + FirmwareTable + " where protocolID = @p0", protocolID).Rows)
            {
                FirmwareDetails fw = new FirmwareDetails();
                fw.version = dr["version"].ToString();
                fw.devName = dr["devName"].ToString();
                fw.fileName = dr["fileName"].ToString();
                // A NULL file column gives a null array through the as cast.
                fw.file = dr["file"] as byte[];
                list.Add(fw);
            }
            return list;
        }

        /// <summary>
        /// The stored bytes of the protocol's firmware for the device model whose file name is that
        /// of filePath, or null when none is stored.
        /// </summary>
        public byte[] getFirmware(int protocolID, string devName, string filePath)
        {
            foreach (FirmwareDetails fw in getFirmwareDetails(protocolID))
            {
                // Only the file-name parts are compared, so fw\a.bin and other\a.bin match.
                // devName must match exactly, entries without bytes are passed over, and the first
                // match wins.
                if (fw.devName == devName && fw.file != null && Path.GetFileName(fw.fileName) == Path.GetFileName(filePath))
                    return fw.file;
            }
            return null;
        }

        /// <summary>
        /// The GUID of the named protocol, or an empty string.
        /// </summary>
        public string getGUID(string protocolName)
        {
            // Looks only in the application database. If names repeat, the first row returned is
            // used.
            DataTable dt = read(string.Empty, "select GUID from " + ProtocolTable + " where protocolName = @p0", protocolName);
            return dt.Rows.Count == 0 ? string.Empty : dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// The ID of the named protocol, or -1.
        /// </summary>
        public int getProtocolID(string protocolName)
        {
            DataTable dt = read(string.Empty, "select protocolID from " + ProtocolTable + " where protocolName = @p0", protocolName);
            return dt.Rows.Count == 0 ? -1 : Convert.ToInt32(dt.Rows[0][0]);
        }

        /// <summary>
        /// Replaces the protocols of the database with the given ones (keyed by GUID). With a file
        /// name, that file is written afresh as an export. False when writing fails.
        /// </summary>
        public bool insertValuesFromConf(Dictionary<string, CustomProcotocolDetails> protocols, string file)
        {
            // Everything below runs under the catch, so any failure, including a file that cannot
            // be deleted, shows only as false.
            try
            {
                // Deleting the export file first makes open create it new. Without a file name,
                // the application database is reused and emptied below.
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    File.Delete(file);
                using (SQLiteConnection cnn = open(file))
                using (SQLiteTransaction tr = cnn.BeginTransaction())
                {
                    // The three tables are emptied inside the same transaction as the inserts, so
                    // a failure before Commit rolls back and the old contents remain.
                    foreach (string table in new string[] { ProtocolTable, ParamTable, FirmwareTable })
                        new SQLiteCommand("delete from " + table, cnn, tr).ExecuteNonQuery();

                    foreach (KeyValuePair<string, CustomProcotocolDetails> kv in protocols)
                    {
                        CustomProcotocolDetails pr = kv.Value;
                        // The dictionary key is written as the GUID, and pr.protocolID is not
                        // written at all. IDs are assigned anew in the order the dictionary is
                        // enumerated.
                        SQLiteCommand cmd = new SQLiteCommand("insert into " + ProtocolTable +
                            " (protocolName,gpcID,type,GUID) values (@name,@gpc,@type,@guid)", cnn, tr);
                        cmd.Parameters.AddWithValue("@name", pr.protocolName);
                        cmd.Parameters.AddWithValue("@gpc", pr.gpcID);
                        cmd.Parameters.AddWithValue("@type", (int)pr.type);
                        cmd.Parameters.AddWithValue("@guid", kv.Key);
                        cmd.ExecuteNonQuery();
                        // LastInsertRowId is the protocolID SQLite just assigned. The parameter
                        // and firmware rows use it to point at this protocol.
                        long protocolID = cnn.LastInsertRowId;

                        if (pr.ObjDetails != null)
                        {
                            foreach (ObjectDetails od in pr.ObjDetails)
                            {
                                // The position in paramlist becomes paramNo, which
                                // getObjectDetails orders by when reading back.
                                for (int i = 0; i < od.paramlist.Count; i++)
                                    insertParameter(cnn, tr, protocolID, od.objType, i, od.paramlist[i]);
                            }
                        }
                        if (pr.firmDetails != null)
                        {
                            foreach (FirmwareDetails fw in pr.firmDetails)
                            {
                                cmd = new SQLiteCommand("insert into " + FirmwareTable +
                                    " (protocolID,version,devName,fileName,file) values (@id,@version,@dev,@name,@file)", cnn, tr);
                                cmd.Parameters.AddWithValue("@id", protocolID);
                                cmd.Parameters.AddWithValue("@version", fw.version);
                                cmd.Parameters.AddWithValue("@dev", fw.devName);
                                cmd.Parameters.AddWithValue("@name", fw.fileName);
                                // The Binary type with DBNull for a missing file stores a null
                                // array as NULL, and it reads back as null.
                                cmd.Parameters.Add("@file", DbType.Binary).Value = (object)fw.file ?? DBNull.Value;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    tr.Commit();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Enums are stored as their int values, the bool as 1 or 0, and the display list as text
        /// from writeDisplayList. Each parameter is one insert within the caller's transaction, so
        /// a failure here rolls back the whole rewrite.
        /// </summary>
        private static void insertParameter(SQLiteConnection cnn, SQLiteTransaction tr, long protocolID, ObjectType type, int paramNo, Parameter p)
        {
            SQLiteCommand cmd = new SQLiteCommand("insert into " + ParamTable +
                " (protocolID,objType,paramNo,paramKey,headerText,xmlNodeName,xmlInnerText,cellValue,defaultValue,rowColIndex,xmlIndex," +
                "displayControl,dataType,isCellEnabled,format,displayList) values (@id,@type,@no,@key,@header,@node,@inner,@cell,@default," +
                "@rowCol,@xmlIndex,@control,@dataType,@enabled,@format,@list)", cnn, tr);
            cmd.Parameters.AddWithValue("@id", protocolID);
            cmd.Parameters.AddWithValue("@type", (int)type);
            cmd.Parameters.AddWithValue("@no", paramNo);
            cmd.Parameters.AddWithValue("@key", p.Key);
            cmd.Parameters.AddWithValue("@header", p.HeaderText);
            cmd.Parameters.AddWithValue("@node", p.XmlNodeName);
            cmd.Parameters.AddWithValue("@inner", p.XmlInnerText);
            cmd.Parameters.AddWithValue("@cell", p.CellValue);
            cmd.Parameters.AddWithValue("@default", (object)p.defaultValue ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@rowCol", p.RowColIndex);
            cmd.Parameters.AddWithValue("@xmlIndex", p.XmlIndex);
            cmd.Parameters.AddWithValue("@control", (int)p.DisplayControl);
            cmd.Parameters.AddWithValue("@dataType", (int)p.Datatype);
            cmd.Parameters.AddWithValue("@enabled", p.IsCellEnabled ? 1 : 0);
            cmd.Parameters.AddWithValue("@format", p.Format);
            cmd.Parameters.AddWithValue("@list", writeDisplayList(p.DisplayList));
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// One line per entry: "C", display text and XML text of a combo entry, or "T", minimum
        /// and maximum of a text range, tab-separated.
        /// </summary>
        private static string writeDisplayList(ArrayList list)
        {
            StringBuilder sb = new StringBuilder();
            // A null list gives an empty string, which readDisplayList turns back into an empty
            // list.
            if (list == null)
                return string.Empty;
            foreach (object item in list)
            {
                // For example, a combo entry ("TCP", "1") gives "C\tTCP\t1\n" and a text range (0,
                // 255) gives "T\t0\t255\n"; items of other types are dropped. The R format with
                // the invariant culture writes numbers that parse back to the same value under any
                // locale. A tab or newline inside a text would split the entry differently on
                // reading.
                if (item is ComboBoxRange)
                    sb.Append("C\t").Append(((ComboBoxRange)item).displayText).Append('\t').Append(((ComboBoxRange)item).xmlText).Append('\n');
                else if (item is TextBoxRange)
                    sb.Append("T\t").Append(((TextBoxRange)item).minRange.ToString("R", CultureInfo.InvariantCulture)).Append('\t')
                        .Append(((TextBoxRange)item).maxRange.ToString("R", CultureInfo.InvariantCulture)).Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>
        /// Empty pieces from the split are dropped, so trailing newlines and empty text are
        /// ignored. Lines with another first field are skipped, while a C or T line with fewer than
        /// three fields makes the index throw.
        /// </summary>
        private static ArrayList readDisplayList(string text)
        {
            ArrayList list = new ArrayList();
            foreach (string line in text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('\t');
                if (parts[0] == "C")
                {
                    // The constructor takes the display text, and xmlText is set after it,
                    // matching the field order writeDisplayList used.
                    ComboBoxRange range = new ComboBoxRange(parts[1]);
                    range.xmlText = parts[2];
                    list.Add(range);
                }
                else if (parts[0] == "T")
                {
                    list.Add(new TextBoxRange(double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture)));
                }
            }
            return list;
        }
    }
}
