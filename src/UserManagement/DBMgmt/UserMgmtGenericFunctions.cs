/*
 * Static helpers that run SQL text on a SQLite connection: they create the hidden database file,
 * build an unopened connection, run batches of statements, and read a table or a single value.
 * Each query helper opens the connection it is given and closes it in finally, so the connection
 * must arrive closed and can be reused between calls. No helper reports a failure; each returns
 * whatever it had when an exception stopped it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;

namespace EasyConnect.UserManagement.DBMgmt
{
    class UserMgmtGenericFunctions
    {
        /// <summary>
        /// Every command in sqlCmd runs, including any the caller put there earlier, because the
        /// new strings are appended to that same list and the list keeps growing across calls. The
        /// statements run one at a time with no transaction, so if one throws, the ones before it
        /// stay applied and the rest are skipped.
        /// </summary>
        public static void insertValuesAtOnce(SQLiteConnection db_Connection, List<String> sqlLiteString, List<SQLiteCommand> sqlCmd)
        {
            try
            {
                db_Connection.Open();
                foreach (String sqlQuery in sqlLiteString)
                {
                    sqlCmd.Add(new SQLiteCommand(sqlQuery, db_Connection));
                }
                foreach (SQLiteCommand sqlQuery in sqlCmd)
                {
                    sqlQuery.ExecuteNonQuery();
                }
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
        /// Returns false only when the file was just created and given the Hidden and Archive
        /// attributes. It returns true when the file already existed, and also when creating the
        /// file or setting its attributes throws.
        /// </summary>
        public static Boolean createECConnectDB(String UserMgmtDBFilePath)
        {
            Boolean fileExists = true;
            try
            {

                if (!File.Exists(UserMgmtDBFilePath))
                {
                    SQLiteConnection.CreateFile(UserMgmtDBFilePath);
                    File.SetAttributes(UserMgmtDBFilePath, FileAttributes.Hidden | FileAttributes.Archive);
                    fileExists = false;
                }
            }
            catch (Exception)
            {
            }
            return fileExists;
        }
        /// <summary>
        /// The argument is passed to the SQLiteConnection constructor as a connection string, so it
        /// needs the "Data Source=..." form rather than a bare path. The connection is returned
        /// unopened.
        /// </summary>
        public static SQLiteConnection createConnection(String dbPath)
        {
            SQLiteConnection sqlite_conn;
            sqlite_conn = new SQLiteConnection(dbPath);
            return sqlite_conn;
        }
        /// <summary>
        /// On failure the table comes back empty, or holding the rows loaded before the error.
        /// </summary>
        public static DataTable getDBValues(SQLiteConnection db_Connection, String sqlQuery)
        {
            DataTable dt = new DataTable();
            try
            {
                db_Connection.Open();
                SQLiteCommand sqlite_cmd = new SQLiteCommand(sqlQuery, db_Connection); 

                // Show Table Data
                SQLiteDataReader sqlite_result = sqlite_cmd.ExecuteReader();
                dt.Load(sqlite_result);
                sqlite_result.Close();
            }
            catch (Exception)
            {
                db_Connection.Close();
            }
            finally
            {
                db_Connection.Close();
            }

            return dt;

        }
        /// <summary>
        /// ExecuteScalar gives the first column of the first row, or null when there are no rows;
        /// an exception also leaves null.
        /// </summary>
        public static object getDBColumnValue(SQLiteConnection db_Connection, String sqlQuery)
        {
            object result = null;

            DataTable dt = new DataTable();
            try
            {
                db_Connection.Open();
                SQLiteCommand sqlite_cmd = new SQLiteCommand(sqlQuery, db_Connection);
                result = sqlite_cmd.ExecuteScalar();
            }
            catch (Exception)
            {
                db_Connection.Close();
            }
            finally
            {
                db_Connection.Close();
            }

            return result;
        }
    }
}
