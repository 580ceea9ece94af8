/*
 * Keeps the port-forwarding rules of one device in a SQLite file under the project's working
 * folder, and moves them between that file and the device's PortForward objects. A constructor
 * builds the per-device path and one connection that every method shares; each operation opens it,
 * runs, and closes it again. Inserts and deletes go through insertValuesAtOnce as a
 * begin/statement/end batch with named parameters, reads go through getDBValues, and loadPFWDTable
 * turns each stored row back into a PortForward element. Lookups, updates and deletes all match
 * rows on listenPort.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using EasyConnect.UserManagement.DBMgmt;

namespace EasyConnect.DBManagement.SettingsDBMgmt
{
    class portForwardingDBMgmt
    {
        DeviceController devCntlr;
        /// <summary>
        /// Shared by every method; each opens and closes it, so two operations on the same instance
        /// cannot run at the same time.
        /// </summary>
        SQLiteConnection dbConnection;
        string dbPath = string.Empty;
        string dbConString = string.Empty;
        bool isDBExists = true;
        /// <summary>
        /// Full set-up: creates the folder and database file when missing and ensures socksTable
        /// exists, so the instance is ready for saves and queries.
        /// </summary>
        public portForwardingDBMgmt(DeviceController devClr)
        {
            devCntlr = devClr;
            string deviceID = devCntlr.DevID;
            string pfDirPath = DIR_Device_PortForwardSettings(deviceID);
            if (!Directory.Exists(pfDirPath))
            {
                Directory.CreateDirectory(pfDirPath);
            }
            dbPath = pfDirPath + "PortForwardConfig.DB";            
            dbConString = ApplicationData.DATA_SOURCE_STR + dbPath + ApplicationData.SQLLite_VERSION;
            createDB(dbPath);
            dbConnection = UserMgmtGenericFunctions.createConnection(dbConString);
            createTable();
        }
        public portForwardingDBMgmt(DeviceController devClr,GenericObject pfTableObj)
        {
            devCntlr = devClr;
            string deviceID = devCntlr.DevID;
            string pfDirPath = DIR_Device_PortForwardSettings(deviceID);
            if (!Directory.Exists(pfDirPath))
            {
                Directory.CreateDirectory(pfDirPath);
            }
            dbPath = pfDirPath + "PortForwardConfig.DB";
            dbConString = ApplicationData.DATA_SOURCE_STR + dbPath + ApplicationData.SQLLite_VERSION;
            createDB(dbPath);
            dbConnection = UserMgmtGenericFunctions.createConnection(dbConString);
            createTable();
        }

        /// <summary>
        /// Builds only the path and connection; neither the file nor socksTable is created here, so
        /// later queries depend on an earlier set-up having made them.
        /// </summary>
        public portForwardingDBMgmt(DeviceController devClr, bool isLoad)
        {
            devCntlr = devClr;
            string deviceID = devCntlr.DevID;
            string pfDirPath = DIR_Device_PortForwardSettings(deviceID);
            if (!Directory.Exists(pfDirPath))
            {
                Directory.CreateDirectory(pfDirPath);
            }
            dbPath = pfDirPath + "PortForwardConfig.DB";
            dbConString = ApplicationData.DATA_SOURCE_STR + dbPath + ApplicationData.SQLLite_VERSION;
            dbConnection = UserMgmtGenericFunctions.createConnection(dbConString);
        }
        /// <summary>
        /// The result ends with a backslash so callers can append the file name directly; device D1
        /// gives WorkingFolder\&lt;ElementType.Devices&gt;\D1\Settings\PortForwardSettings\, and
        /// the database is PortForwardConfig.DB inside it.
        /// </summary>
        public static string DIR_Device_PortForwardSettings(string devID)
        {
            ProjectFileController projFileCntlr = ProjectFileController.Instance();
            string configDirPath = projFileCntlr.WorkingFolder + "\\" + GlobalData.ElementType.Devices + "\\"
                                + devID + "\\Settings\\" + "PortForwardSettings\\";  
            return configDirPath;
        }
        /// <summary>
        /// Creates an empty SQLite file only when none exists, so stored rules survive; errors are
        /// caught and true is returned in every case.
        /// </summary>
        public bool createDB(string DBFilePath)
        {
            bool retVal = true;
            try
            {
                if (File.Exists(DBFilePath) == false)
                {
                    SQLiteConnection.CreateFile(DBFilePath);
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }
        public Boolean savePFDetails(GenericObject pfObj)
        {
            try
            {
                // forwardType is always stored as 0; the other five columns take the XmlInnerText
                // of the object's parameters.
                string sqlLITeString = "insert into socksTable "
                                                     + "(listenPort, destType, destPort, forwardType, pushMethod, protType)"
                                                     + " values (@listenPort,@destType,@destPort,0,@pushMethod,@protType)";

                Dictionary<string, object> sqlParams = new Dictionary<string, object>();
                sqlParams.Add("@listenPort", ((Parameter)pfObj.Parameters["LISTENPORT"]).XmlInnerText);
                sqlParams.Add("@destType", ((Parameter)pfObj.Parameters["DESTTYPE"]).XmlInnerText);
                sqlParams.Add("@destPort", ((Parameter)pfObj.Parameters["DESTPORT"]).XmlInnerText);
                sqlParams.Add("@pushMethod", ((Parameter)pfObj.Parameters["STORETODCU"]).XmlInnerText);
                sqlParams.Add("@protType", ((Parameter)pfObj.Parameters["TRANTYPE"]).XmlInnerText);

                List<string> sqlString = new List<string>();

                List<SQLiteCommand> sqlSings = new List<SQLiteCommand>();

                // The statement sits between begin and end transaction commands run on the same
                // open connection; only the middle string contains the parameter names, so only it
                // gets values bound.
                sqlString.Add("begin transaction");

                sqlString.Add(sqlLITeString);

                sqlString.Add("end transaction");
                sqlSings = new List<SQLiteCommand>();

                insertValuesAtOnce(dbConnection, sqlString, sqlSings, sqlParams);
            }
            catch (Exception exp) { throw (exp); }
              
            return true;
        }

        /// <summary>
        /// Removes every row with this listen port, whatever its protocol type; the overload below
        /// limits the delete to one protocol.
        /// </summary>
        public Boolean deletePFDetails(string lisPort)
        {
            try
            {

                List<string> sqlString = new List<string>();

                List<SQLiteCommand> sqlSings = new List<SQLiteCommand>();
                string sqlLITeString = "delete from socksTable where listenPort =@listenPort";

                Dictionary<string, object> sqlParams = new Dictionary<string, object>();
                sqlParams.Add("@listenPort", lisPort);
                
                sqlString.Add("begin transaction");

                sqlString.Add(sqlLITeString);

                sqlString.Add("end transaction");
                sqlSings = new List<SQLiteCommand>();

                insertValuesAtOnce(dbConnection, sqlString, sqlSings, sqlParams);

            }
            catch (Exception exp) { throw (exp); }

            return true;
        }

        public Boolean deletePFDetails(string lisPort, string protType)
        {
            try
            {

                List<string> sqlString = new List<string>();

                List<SQLiteCommand> sqlSings = new List<SQLiteCommand>();
                string sqlLITeString = "delete from socksTable where listenPort =@listenPort AND protType=@protType";

                Dictionary<string, object> sqlParams = new Dictionary<string, object>();
                sqlParams.Add("@listenPort", lisPort);
                sqlParams.Add("@protType", protType);

                sqlString.Add("begin transaction");

                sqlString.Add(sqlLITeString);

                sqlString.Add("end transaction");
                sqlSings = new List<SQLiteCommand>();

                insertValuesAtOnce(dbConnection, sqlString, sqlSings, sqlParams);

            }
            catch (Exception exp) { throw (exp); }

            return true;
        }

        public Boolean modifyPFDetails(GenericObject pfObj)
        {
            try
            {
                try
                {
                    // Rows are matched on listenPort alone, so the listen port itself cannot be
                    // changed here and every row with that port takes the new values; an unknown
                    // port updates nothing and the method still returns true.
                    string sqlString = "update socksTable set destType =@destType , destPort=@destPort, pushMethod =@pushMethod,protType = @protType where listenPort =@listenPort";

                    SQLiteCommand sqlCMD = new SQLiteCommand(sqlString, dbConnection);
                    sqlCMD.Parameters.AddWithValue("@destType", ((Parameter)pfObj.Parameters["DESTTYPE"]).XmlInnerText);
                    sqlCMD.Parameters.AddWithValue("@destPort", ((Parameter)pfObj.Parameters["DESTPORT"]).XmlInnerText);
                    sqlCMD.Parameters.AddWithValue("@pushMethod", ((Parameter)pfObj.Parameters["STORETODCU"]).XmlInnerText);
                    sqlCMD.Parameters.AddWithValue("@protType", ((Parameter)pfObj.Parameters["TRANTYPE"]).XmlInnerText);
                    sqlCMD.Parameters.AddWithValue("@listenPort", ((Parameter)pfObj.Parameters["LISTENPORT"]).XmlInnerText);
                    dbConnection.Open();
                    int noOfRowsAffected = sqlCMD.ExecuteNonQuery();
                    dbConnection.Close();
                }
                catch (Exception exp) { throw (exp); }
            }
            finally
            {
                // Runs also when the update throws; closing an already closed connection raises no
                // error.
                dbConnection.Close();
            }
            return true;
        }

        public void createTable()
        {
            try
            {
                try
                {
                    // IF NOT EXISTS keeps existing rows on every construction. Column order
                    // matters because loadPFWDTable reads rows by position 0 to 5 in exactly this
                    // order.
                    string createTable = "CREATE TABLE IF NOT EXISTS socksTable (listenPort VARCHAR(5),destType INTEGER, destPort VARCHAR(5),"
                                             + "forwardType INTEGER,pushMethod INTEGER,protType VARCHAR(10))";
                    SQLiteCommand sqlCMD = new SQLiteCommand(createTable, dbConnection);
                    dbConnection.Open();
                    int noOfRowsAffected = sqlCMD.ExecuteNonQuery();
                    dbConnection.Close();
                }
                catch (Exception exp) { throw (exp); }
            }
            finally
            {
                dbConnection.Close();

            }
        }
        /// <summary>
        /// Returns true when the port is free and false when any row already uses it. getDBValues
        /// drops query errors and returns an empty table, so a failed query also reports the port
        /// as free.
        /// </summary>
        public bool checkForDuplicate(string lisPort)
        {
            try
            {
                string sqlString = "select * from socksTable where listenPort=@listenPort";
                Dictionary<string, object> sqlParams = new Dictionary<string, object>();
                sqlParams.Add("@listenPort", lisPort);
                DataTable accountDT = getDBValues(dbConnection, sqlString, sqlParams);

                //if value exists return false.
                if (accountDT.Rows.Count != 0)
                {
                    return false;
                }
            }
            catch (Exception exp) { throw (exp); }
            return true;
        }
        
        public void insertValuesAtOnce(SQLiteConnection db_Connection, List<string> sqlLiteString, List<SQLiteCommand> sqlCmd)
        {
            insertValuesAtOnce(db_Connection, sqlLiteString, sqlCmd, null);
        }

        private void insertValuesAtOnce(SQLiteConnection db_Connection, List<string> sqlLiteString, List<SQLiteCommand> sqlCmd, Dictionary<string, object> sqlParams)
        {
            try
            {
                try
                {
                    db_Connection.Open();

                    foreach (string sql in sqlLiteString)
                    {
                        SQLiteCommand newCmd = new SQLiteCommand(sql, db_Connection);
                        if (sqlParams != null)
                        {
                            foreach (KeyValuePair<string, object> sqlParam in sqlParams)
                            {
                                if (sql.Contains(sqlParam.Key))
                                {
                                    newCmd.Parameters.AddWithValue(sqlParam.Key, sqlParam.Value);
                                }
                            }
                        }
                        sqlCmd.Add(newCmd);
                    }

                    foreach (SQLiteCommand cmd in sqlCmd)
                    {
                        int val = cmd.ExecuteNonQuery();
                    }

                    db_Connection.Close();
                }
                catch (Exception) { db_Connection.Close(); throw; }
            }
            finally
            {
                db_Connection.Close();
            }

        }

        public void loadPFWDTable()
        {
            // Rows are attached under the element reached by taking the first child three levels
            // down from the device's converter object.
            GenericObject linkInterfaces = devCntlr.ConverterObj.ChildList[0].ChildList[0].ChildList[0] as GenericObject;
            string qry = "select * from socksTable";
            DataTable dt = getDBValues(dbConnection, qry);
            // With an empty table nothing is added; otherwise one PortForward element is created
            // per row.
            if (dt.Rows.Count != 0)
            {
                foreach (System.Data.DataRow tmpDr in dt.Rows)
                {
                                  
                    PortForward tmpPFGObj = (PortForward)devCntlr.AddElement(linkInterfaces.Elementkey, GlobalData.ElementType.PORTFORWARD);
                    List<Parameter> notUsed;
                    // Columns are read by position: 0 listenPort, 1 destType, 5 protType, 2
                    // destPort, 4 pushMethod; column 3, forwardType, is not read back.
                    tmpPFGObj.ModifyParameter((Parameter)tmpPFGObj.Parameters["LISTENPORT"], tmpDr[0].ToString(), out notUsed, GlobalData.UpdateType.MODIFY);
                    tmpPFGObj.ModifyParameter((Parameter)tmpPFGObj.Parameters["DESTTYPE"], tmpDr[1].ToString(), out notUsed, GlobalData.UpdateType.MODIFY);
                    tmpPFGObj.ModifyParameter((Parameter)tmpPFGObj.Parameters["TRANTYPE"], tmpDr[5].ToString(), out notUsed, GlobalData.UpdateType.MODIFY);
                    tmpPFGObj.ModifyParameter((Parameter)tmpPFGObj.Parameters["DESTPORT"], tmpDr[2].ToString(), out notUsed, GlobalData.UpdateType.MODIFY);
                    tmpPFGObj.ModifyParameter((Parameter)tmpPFGObj.Parameters["STORETODCU"], tmpDr[4].ToString(), out notUsed, GlobalData.UpdateType.MODIFY);

                }
            }

        }
        public DataTable getDBValues(SQLiteConnection db_Connection, string sqlQuery)
        {
            return getDBValues(db_Connection, sqlQuery, null);
        }

        /// <summary>
        /// Binds every supplied parameter, loads the reader into a DataTable and closes the
        /// connection. An exception is caught without being rethrown, so callers get an empty
        /// table, or whatever had loaded before the error, instead of a failure.
        /// </summary>
        private DataTable getDBValues(SQLiteConnection db_Connection, string sqlQuery, Dictionary<string, object> sqlParams)
        {
            DataTable dtValues = new DataTable();
            try
            {
                try
                {
                    db_Connection.Open();

                    SQLiteCommand sqlCommand = new SQLiteCommand(sqlQuery, db_Connection);
                    if (sqlParams != null)
                    {
                        foreach (KeyValuePair<string, object> sqlParam in sqlParams)
                        {
                            sqlCommand.Parameters.AddWithValue(sqlParam.Key, sqlParam.Value);
                        }
                    }

                    SQLiteDataReader sqlReader = sqlCommand.ExecuteReader();

                    dtValues.Load(sqlReader);

                    sqlReader.Close();


                }
                catch (Exception) { db_Connection.Close(); }
            }
            finally
            {
                db_Connection.Close();
            }
            return dtValues;
        }

    }
}
