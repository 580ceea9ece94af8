/*
 * Keeps the meter API data in SQLite files. resolve turns a null path or the bare base name into
 * the base catalog beside the program, creating and seeding it on first use. Any other path is
 * opened as given. readRows returns each row as a column-to-string dictionary, which the getters
 * use directly or regroup. fillDataBase adds CSV meter objects to the base catalog in one
 * transaction. writeToDB replaces a configuration file with object cells, associations and
 * communication values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

using EasyConnect.GlobalData.MeterAPI;

namespace EasyConnect.Communication.MeterAPI
{
    /// <summary>
    /// The meter API's SQLite data: the base catalog (MC_Constants.baseDBName beside the program)
    /// with the data types, the meter objects of each meter type, the default associations and
    /// communication settings; and the configuration files that writeToDB saves. The base
    /// catalog is made, with its tables and the data types of MC_Constants, when it is missing,
    /// and filled from meterObjects.csv; fillDataBase loads meter objects into it from a CSV file
    /// whose first line names the columns.
    /// </summary>
    public class MC_DB_Controller
    {
        /// <summary>
        /// Created on the first call of Instance and kept for the rest of the run.
        /// </summary>
        private static MC_DB_Controller instance;

        /// <summary>
        /// The object table's columns in insert order. The first is the integer meter type;
        /// createTables makes the rest TEXT, and fillDataBase binds values to them by position.
        /// </summary>
        private static readonly string[] objectColumns =
        {
            MC_Constants.baseConfType, MC_Constants.DispName, MC_Constants.CodeName, MC_Constants.Category,
            MC_Constants.OBIS, MC_Constants.ScalarOBIS, "PType", "EvtBitMap", "ScaleEnabled", "IsProfile",
            MC_Constants.IC, "OBJDependency", "CatType", "ProfileDependent", "ParentText", "NodePath"
        };

        /// <summary>
        /// When a CSV row lacks one of these columns, it is stored as "0"; other missing columns
        /// are stored as an empty string.
        /// </summary>
        private static readonly List<string> numericColumns = new List<string>
        {
            MC_Constants.baseConfType, "ScaleEnabled", "IsProfile", "OBJDependency", "CatType", "ProfileDependent"
        };

        public static MC_DB_Controller Instance()
        {
            if (instance == null)
                instance = new MC_DB_Controller();
            return instance;
        }

        internal static string BaseDBPath
        {
            get { return Path.Combine(Application.StartupPath, MC_Constants.baseDBName); }
        }

        /// <summary>The base catalog for its own name, any other path as given.</summary>
        private static string resolve(string filePath)
        {
            // A null path, an empty path and the bare base name all mean the base catalog.
            if (string.IsNullOrEmpty(filePath) || filePath == MC_Constants.baseDBName)
            {
                ensureBaseDB();
                return BaseDBPath;
            }
            return filePath;
        }

        private static SQLiteConnection open(string dbPath)
        {
            // SQLite creates the file when it is missing, which is how ensureBaseDB and writeToDB
            // make new files.
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + dbPath + ";Version=3;");
            connection.Open();
            return connection;
        }

        private static void execute(SQLiteConnection connection, string sql, params object[] values)
        {
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// IF NOT EXISTS lets this run on a file that already has some or all of the tables.
        /// </summary>
        private static void createTables(SQLiteConnection connection)
        {
            execute(connection, "CREATE TABLE IF NOT EXISTS " + MC_Constants.baseDTTableName +
                " (ID INTEGER PRIMARY KEY, Name TEXT, Definition TEXT, ScopeDLMS INTEGER, ScopeMTR INTEGER, ValSize INTEGER, AuxSize INTEGER, RangeLow TEXT, RangeUpper TEXT)");
            // Joining from index 1 makes the type column INTEGER and every other column TEXT; for
            // columns A, B, C the SQL reads "A INTEGER, B TEXT, C TEXT".
            execute(connection, "CREATE TABLE IF NOT EXISTS " + MC_Constants.baseTableName + " (" +
                MC_Constants.baseConfType + " INTEGER, " + string.Join(" TEXT, ", objectColumns, 1, objectColumns.Length - 1) + " TEXT)");
            execute(connection, "CREATE TABLE IF NOT EXISTS " + MC_Constants.associationTable + " (Number INTEGER, Name TEXT, Value TEXT)");
            execute(connection, "CREATE TABLE IF NOT EXISTS " + MC_Constants.commTable + " (Name TEXT, Value TEXT)");
            execute(connection, "CREATE TABLE IF NOT EXISTS " + MC_Constants.confTableName + " (RowNo INTEGER, ColNo INTEGER, Value TEXT)");
        }

        /// <summary>
        /// Makes the base catalog with its tables and data types when it is missing, and fills it
        /// with the meter objects of the catalogue that ships beside the program (meterObjects.csv).
        /// </summary>
        private static void ensureBaseDB()
        {
            // An existing file counts as ready, whatever it holds.
            if (File.Exists(BaseDBPath))
                return;
            using (SQLiteConnection connection = open(BaseDBPath))
            {
                createTables(connection);
                // Each row gives the ID, name, description and value size; the insert adds both
                // scopes as 1, aux size 0 and empty ranges.
                object[,] types =
                {
                    { MC_Constants.DTYPE_NULLDATA, "NULL", "No data", 0 },
                    { MC_Constants.DTYPE_INT_1, "INT_1", "1-byte integer", 1 },
                    { MC_Constants.DTYPE_INT_2, "INT_2", "2-byte integer", 2 },
                    { MC_Constants.DTYPE_FLOAT, "FLOAT", "4-byte float", 4 },
                    { MC_Constants.DTYPE_INT_4, "INT_4", "4-byte integer", 4 },
                    { MC_Constants.DTYPE_STRING, "STRING", "Text", 32 },
                    { MC_Constants.DTYPE_OCT_STRING, "OCT_STRING", "Octet string", 16 },
                    { MC_Constants.DTYPE_OCT_STRING_2BYTES, "OCT_STRING_2BYTES", "2-byte octet string", 2 },
                };
                for (int i = 0; i < types.GetLength(0); i++)
                    execute(connection, "INSERT INTO " + MC_Constants.baseDTTableName +
                        " (ID, Name, Definition, ScopeDLMS, ScopeMTR, ValSize, AuxSize, RangeLow, RangeUpper) VALUES (@p0, @p1, @p2, 1, 1, @p3, 0, '', '')",
                        types[i, 0], types[i, 1], types[i, 2], types[i, 3]);
            }
            // Runs after the connection is closed; the file already exists, so any resolve call
            // made while filling does not start the creation again.
            MC_UI_Controller.Instance().fillBaseDB("meterObjects.csv");
        }

        /// <summary>
        /// Every value becomes a string, and a database NULL becomes an empty string. Keys are the
        /// column names, so a repeated name keeps the last value.
        /// </summary>
        private static List<Dictionary<string, string>> readRows(string dbPath, string sql, params object[] values)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            using (SQLiteConnection connection = open(dbPath))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, string> row = new Dictionary<string, string>();
                        for (int c = 0; c < reader.FieldCount; c++)
                            row[reader.GetName(c)] = Convert.ToString(reader.GetValue(c));
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>The data types of the base catalog (ID, Name, scopes, value and aux sizes ...).</summary>
        public DataTable getDataTypeDT()
        {
            // SCOPE repeats ScopeDLMS under a second column name.
            DataTable table = new DataTable(MC_Constants.baseDTTableName);
            using (SQLiteConnection connection = open(resolve(null)))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter("SELECT ID, Name, Definition, ScopeDLMS, ScopeMTR, ValSize, AuxSize, RangeLow, RangeUpper, ScopeDLMS AS SCOPE FROM " + MC_Constants.baseDTTableName + " ORDER BY ID", connection))
                adapter.Fill(table);
            return table;
        }

        /// <summary>The catalog's meter objects of one meter type.</summary>
        public List<Dictionary<string, string>> getMeterObjectDetails(int meterType)
        {
            // Only the rows whose meter type column equals meterType.
            return readRows(resolve(null), "SELECT * FROM " + MC_Constants.baseTableName + " WHERE " + MC_Constants.baseConfType + " = @p0", meterType);
        }

        /// <summary>The meter objects of a catalog or of a saved configuration.</summary>
        public List<Dictionary<string, string>> getMeterObjectDetails(string filePath)
        {
            // Every object row, with no filter.
            return readRows(resolve(filePath), "SELECT * FROM " + MC_Constants.baseTableName);
        }

        /// <summary>One dictionary an association: "Number" and its parameters by key.</summary>
        public List<Dictionary<string, string>> getAssociationDetails(string filePath)
        {
            // Rows sharing a Number merge into one dictionary, in Number order and then insertion
            // order. The marker row with an empty Name only creates the entry. For example,
            // (3,'',''), (3,'1','x') and (3,'2','y') give {Number: 3, 1: x, 2: y}.
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            Dictionary<string, Dictionary<string, string>> byNumber = new Dictionary<string, Dictionary<string, string>>();
            foreach (Dictionary<string, string> row in readRows(resolve(filePath), "SELECT Number, Name, Value FROM " + MC_Constants.associationTable + " ORDER BY Number, rowid"))
            {
                Dictionary<string, string> assoc;
                if (!byNumber.TryGetValue(row["Number"], out assoc))
                {
                    assoc = new Dictionary<string, string> { { "Number", row["Number"] } };
                    byNumber.Add(row["Number"], assoc);
                    result.Add(assoc);
                }
                if (!string.IsNullOrEmpty(row["Name"]))
                    assoc[row["Name"]] = row["Value"];
            }
            return result;
        }

        public Dictionary<string, string> getCommDetails(string filePath)
        {
            // A name that appears twice keeps its last value.
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (Dictionary<string, string> row in readRows(resolve(filePath), "SELECT Name, Value FROM " + MC_Constants.commTable))
                result[row["Name"]] = row["Value"];
            return result;
        }

        /// <summary>
        /// Loads meter objects into the base catalog from a CSV file; its first line names the
        /// columns (those of the object table), and a row already there (same type and name) is
        /// left as it is.
        /// </summary>
        public void fillDataBase(string filePath)
        {
            // Needs a header plus at least one data row; an empty file or a header alone loads
            // nothing.
            List<string[]> rows = MC_File_Controller.Instance().parseCsv(filePath);
            if (rows.Count < 2)
                return;
            string[] header = rows[0];
            using (SQLiteConnection connection = open(resolve(null)))
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                for (int r = 1; r < rows.Count; r++)
                {
                    Dictionary<string, string> values = new Dictionary<string, string>();
                    // Header names and values are trimmed; a short row leaves its missing columns
                    // to the defaults below.
                    for (int c = 0; c < header.Length && c < rows[r].Length; c++)
                        values[header[c].Trim()] = rows[r][c].Trim();
                    string type, name;
                    values.TryGetValue(MC_Constants.baseConfType, out type);
                    values.TryGetValue(MC_Constants.DispName, out name);
                    using (SQLiteCommand exists = new SQLiteCommand("SELECT COUNT(*) FROM " + MC_Constants.baseTableName + " WHERE " + MC_Constants.baseConfType + " = @p0 AND DispName = @p1", connection))
                    {
                        // A missing type counts as 0, and a type that is not a number throws. The
                        // transaction is then disposed without a commit, so none of the file's
                        // rows are kept.
                        exists.Parameters.AddWithValue("@p0", Convert.ToInt32(type ?? "0"));
                        exists.Parameters.AddWithValue("@p1", name ?? string.Empty);
                        // A row whose meter type and display name are already present is skipped,
                        // so loading the same file twice adds nothing.
                        if (Convert.ToInt32(exists.ExecuteScalar()) > 0)
                            continue;
                    }
                    object[] args = new object[objectColumns.Length];
                    for (int c = 0; c < objectColumns.Length; c++)
                    {
                        string value;
                        // A column that the CSV does not name gets "0" for numeric columns and ""
                        // for the others.
                        args[c] = values.TryGetValue(objectColumns[c], out value) ? value : (numericColumns.Contains(objectColumns[c]) ? "0" : string.Empty);
                    }
                    string[] names = new string[objectColumns.Length];
                    for (int c = 0; c < names.Length; c++)
                        names[c] = "@p" + c;
                    // The @p names follow objectColumns, so each value lands in its own column.
                    execute(connection, "INSERT INTO " + MC_Constants.baseTableName + " (" + string.Join(", ", objectColumns) + ") VALUES (" + string.Join(", ", names) + ")", args);
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Saves a configuration: the object rows cell by cell, the associations (number, then
        /// their values in order) and the communication values in order.
        /// </summary>
        public void writeToDB(string filePath, List<List<string>> objects, List<List<string>> associations, List<string> commParams)
        {
            // Deleting first means the file holds only what this call writes, and the object
            // catalog table is created but left empty.
            if (File.Exists(filePath))
                File.Delete(filePath);
            using (SQLiteConnection connection = open(filePath))
            using (SQLiteTransaction transaction = connection.BeginTransaction())
            {
                createTables(connection);
                // Objects are stored one cell per row; for example, [["a","b"]] gives (0,0,a) and
                // (0,1,b).
                for (int r = 0; r < objects.Count; r++)
                    for (int c = 0; c < objects[r].Count; c++)
                        execute(connection, "INSERT INTO " + MC_Constants.confTableName + " (RowNo, ColNo, Value) VALUES (@p0, @p1, @p2)", r, c, objects[r][c]);
                foreach (List<string> assoc in associations)
                {
                    if (assoc.Count == 0) continue;
                    // A marker row with an empty Name records the association's number, even when
                    // it has no values; getAssociationDetails relies on it.
                    execute(connection, "INSERT INTO " + MC_Constants.associationTable + " (Number, Name, Value) VALUES (@p0, '', '')", assoc[0]);
                    for (int c = 1; c < assoc.Count; c++)
                        execute(connection, "INSERT INTO " + MC_Constants.associationTable + " (Number, Name, Value) VALUES (@p0, @p1, @p2)", assoc[0], c.ToString(), assoc[c]);
                }
                for (int c = 0; c < commParams.Count; c++)
                    execute(connection, "INSERT INTO " + MC_Constants.commTable + " (Name, Value) VALUES (@p0, @p1)", c.ToString(), commParams[c]);
                // Nothing is written to disk until this commit, so a failure part way leaves a
                // file with empty tables.
                transaction.Commit();
            }
        }
    }
}
