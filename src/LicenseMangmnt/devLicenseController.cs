/*
 * Stores license files as blobs in a per-device SQLite file and turns the stored device license
 * into display details on the device's converter. The constructor creates the file and table.
 * insertDeviceLicense saves a file and then calls setDeviceSerialNumber, which checks the serial
 * against the model variant, writes it into SERIALNUM and calls fillDevLicenseDetails. That method
 * writes the blob back out to a temp zip, parses it with LicenseHandler and fills
 * conv.devLicenseDetails. The static db_Connection is shared by all instances and reassigned by
 * initializeDB and readTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement;
using EasyConnect.UserManagement.DBMgmt;
using System.Collections;
using System.IO;
using EasyConnect.GlobalData;
using CertificatesToDBandBack;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.LicenseMangmnt
{
    public class devLicenseController
    {
        Hashtable valueSet;
        /// <summary>
        /// Appended to the device's license folder path, with the leading backslash supplying the
        /// separator.
        /// </summary>
        public static string DBFileName = "\\DevLicenseDB.db";
        LicenseHandler verf;
        public string devID = string.Empty;
        /// <summary>
        /// Because it is static, every controller shares one connection, and each call to
        /// initializeDB or readTable replaces it with one for that device's file.
        /// </summary>
        public static System.Data.SQLite.SQLiteConnection db_Connection = new System.Data.SQLite.SQLiteConnection();
        public string deviceSerialNumber = String.Empty;
        DeviceLicense devLicense = null;
        public devLicenseController(string deviceID)
        {
            this.devID = deviceID;
            initializeDB();
        }
        /// <summary>
        /// Returns the database path, or "" if the folder lookup throws; exceptions from file
        /// creation or table setup are caught here and not passed on.
        /// </summary>
        public string initializeDB()
        {
            string dbFile = "";
            try
            {
                dbFile = ProjectFileController.Instance().GetDeviceLicenseInfoFolder(devID) + DBFileName;
                GenericFunctions.createDB(dbFile);
                string connString = "Data Source=" + dbFile + ";Version=3;";
                db_Connection = GenericFunctions.createConnection(connString);
                createDBTables();
            }
            catch (Exception ex)
            {
            }
            return dbFile;
        }
        public void createDBTables()
        {
            try
            {
                List<string> sqlCommands = new List<string>();
                sqlCommands.Add("begin transaction");
                // Dev_LicType is the primary key, so the table holds at most one row per license
                // type; IF NOT EXISTS lets repeated calls leave an existing table alone.
                sqlCommands.Add("CREATE TABLE IF NOT EXISTS " + UserMgmtConstants.DevLicTable + " (" +
                    UserMgmtConstants.Dev_LicType + " INTEGER PRIMARY KEY," +
                    UserMgmtConstants.Dev_SerialNum + " VARCHAR(50) ," +
                    UserMgmtConstants.Dev_License + " BLOB)");
                sqlCommands.Add("end transaction");

                List<System.Data.SQLite.SQLiteCommand> emptyCmndList = new List<System.Data.SQLite.SQLiteCommand>();
                // The DDL runs as plain text commands, and the empty list means no parameterised
                // commands are sent.
                GenericFunctions.insertValuesAtOnce(db_Connection, sqlCommands, emptyCmndList);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the whole file into memory before any database work; a missing file throws
        /// FileNotFoundException outside the try block.
        /// </summary>
        public void insertDeviceLicense(String fileName, int licType, String serialNumber, String devID)
        {
            FileStream fStream = new FileStream(fileName, FileMode.Open);
            byte[] buff = new byte[fStream.Length];
            fStream.Read(buff, 0, (int)fStream.Length);
            fStream.Close();
            // A DEVICE license clears every row first, so the lookup below finds nothing and an
            // INSERT is used.
            if (licType == (int)EasyConnect.GlobalData.LicenseType.DEVICE)
            {
                List<System.Data.SQLite.SQLiteCommand> emptyCmndList = new List<System.Data.SQLite.SQLiteCommand>();
                List<string> sqlCommands = new List<string>();
                sqlCommands.Add("begin transaction");
                sqlCommands.Add("DELETE FROM " + UserMgmtConstants.DevLicTable);
                sqlCommands.Add("end transaction");
                GenericFunctions.insertValuesAtOnce(db_Connection, sqlCommands, emptyCmndList);

            }
            try
            {
                string insertquery;
                insertquery = "INSERT INTO "
                    + UserMgmtConstants.DevLicTable +
                    " (" + UserMgmtConstants.Dev_LicType +
                    "," + UserMgmtConstants.Dev_SerialNum +
                    "," + UserMgmtConstants.Dev_License + ") values(" +
                    licType + ",'" + escapeSql(serialNumber) + "',@buff)";
                string selctquery = "select * from " + UserMgmtConstants.DevLicTable + " where " + UserMgmtConstants.Dev_SerialNum +
                    " = " + "'" + escapeSql(serialNumber) + "'" + " and " + UserMgmtConstants.Dev_LicType + " = " + licType;

                // readTable reconnects to devID's file and replaces db_Connection, so the Open
                // below uses that new connection.
                DataTable readdt = readTable(selctquery, devID);
                // An existing row with the same serial and type is overwritten instead of
                // duplicated.
                if (readdt.Rows.Count != 0)
                {
                    insertquery = "UPDATE " + UserMgmtConstants.DevLicTable + " set " +
                                   UserMgmtConstants.Dev_License + " =@buff " +
                                   " where " + UserMgmtConstants.Dev_SerialNum + "=" + "'" + escapeSql(serialNumber) + "'" +
                                   " and " + UserMgmtConstants.Dev_LicType + " = " + licType;
                }

                db_Connection.Open();
                System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(insertquery, db_Connection);
                // The file bytes go in as a bound parameter; only the serial is spliced into the
                // SQL, with its quotes doubled.
                cmd.Parameters.Add("@buff", System.Data.DbType.Binary).Value = buff;
                cmd.ExecuteNonQuery();
                db_Connection.Close();
                // Runs only after a successful write; it can also reload the license details onto
                // the converter.
                this.setDeviceSerialNumber(serialNumber);
            }
            catch (Exception e)
            {
                // A failed write ends here, and setDeviceSerialNumber is skipped.
                db_Connection.Close();
            }
            finally
            {
                db_Connection.Close();
            }
        }

        /// <summary>
        /// Doubles single quotes so the value stays a single SQL string literal, turning "AB'1"
        /// into "AB''1"; null stays null.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Picks the file from the devID argument, not from the field.
        /// </summary>
        private DataTable readTable(string query, string devID)
        {
            string dbFile = ProjectFileController.Instance().GetDeviceLicenseInfoFolder(devID) + DBFileName;
            string connString = "Data Source=" + dbFile + ";Version=3;";
            db_Connection = GenericFunctions.createConnection(connString);

            DataTable dt = GenericFunctions.getDBValues(db_Connection, query);
            return dt;
        }
        /// <summary>
        /// Writes the stored blob for the serial and type to a new temp file and returns its path,
        /// or "" when no row or more than one matches; the caller then owns the file.
        /// </summary>
        public string getDeviceLicnse(string serialNum, string password, int licType)
        {
            try
            {
                string selctquery = "select * from " + UserMgmtConstants.DevLicTable + " where " + UserMgmtConstants.Dev_SerialNum + " = " + "'" +
                    escapeSql(serialNum) + "'" + " and " + UserMgmtConstants.Dev_LicType + " = " + licType;
                DataTable readdt = readTable(selctquery, devID);
                if (readdt.Rows.Count != 0)
                {
                    if (readdt.Rows.Count == 1)
                    {
                        byte[] content = (byte[])readdt.Rows[0][UserMgmtConstants.Dev_License];
                        // GetRandomFileName gives an 8.3 name, and ChangeExtension below swaps its
                        // extension, so "ab12cd34.x9z" becomes "ab12cd34.zip".
                        string tempFilepath = System.IO.Path.GetTempPath() + System.IO.Path.GetRandomFileName();
                        if (File.Exists(tempFilepath))
                        {
                            File.Delete(tempFilepath);
                        }
                        tempFilepath = System.IO.Path.ChangeExtension(tempFilepath, ".zip");
                        File.WriteAllBytes(tempFilepath, content);
                        return tempFilepath;

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return string.Empty;

        }

        /// <summary>
        /// This is a substring test: the serial is valid when it contains the model-variant text
        /// for the device's converter type anywhere.
        /// </summary>
        public bool isValidSerialNumber(string SerialNum)
        {
            EasyConnect.EasyConnectObjects.Converters.Converter ConverterObj = ConfigurationController.Instance().GetDeviceController(this.devID).ConverterObj;
            if (SerialNum.Contains(modelVariantMap.getModelVariant(ConverterObj.converterType)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same check as isValidSerialNumber and returns false without changing anything
        /// on a mismatch; on a match it writes SERIALNUM, records the serial and rebuilds the
        /// license details.
        /// </summary>
        public bool setDeviceSerialNumber(string SerialNum)
        {
            EasyConnect.EasyConnectObjects.Converters.Converter ConverterObj = ConfigurationController.Instance().GetDeviceController(this.devID).ConverterObj;


            if (SerialNum.Contains(modelVariantMap.getModelVariant(ConverterObj.converterType)))
            {
                Parameter p = (Parameter)ConverterObj.Parameters["SERIALNUM"];
                List<Parameter> modifiedParamList = new List<Parameter>();
                ConfigurationController.
                    Instance().
                    GetDeviceController(this.devID).
                    ModifyParameter(ConverterObj.Elementkey, p, SerialNum, out modifiedParamList, UpdateType.MODIFY);
                this.deviceSerialNumber = SerialNum;
                // fillDevLicenseDetails reads the serial from SERIALNUM rather than from this
                // method's argument, so it runs after ModifyParameter.
                fillDevLicenseDetails(ConverterObj);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a new LicenseHandler on each call and keeps it in verf.
        /// </summary>
        public Hashtable getDeviceLicenseParams(string zipfilePath)
        {
            verf = new LicenseHandler();
            return verf.getDevLicenseParams(zipfilePath);

        }
        /// <summary>
        /// Does nothing when SERIALNUM is empty or no DEVICE license is stored for it; otherwise it
        /// replaces conv.devLicenseDetails with a new dictionary.
        /// </summary>
        public void fillDevLicenseDetails(EasyConnect.EasyConnectObjects.Converters.Converter conv)
        {
            EasyConnect.EasyConnectObjects.Parameter param = (EasyConnect.EasyConnectObjects.Parameter)conv.Parameters["SERIALNUM"];
            if (param.CellValue != string.Empty)
            {
                string fileName = getDeviceLicnse(param.CellValue, "LICENSE_PASSWORD", (int)EasyConnect.GlobalData.LicenseType.DEVICE);
                if (!string.IsNullOrEmpty(fileName))
                {
                    valueSet = getDeviceLicenseParams(fileName);
                    devLicense = new DeviceLicense(this.devID, valueSet);
                    conv.devLicenseDetails = new Dictionary<string, string>();
                    // Serial, Valid From, Valid Till and Issuer are read without a null check, so
                    // the parsed license must contain them or ToString throws
                    // NullReferenceException.
                    conv.devLicenseDetails.Add("Device Serial Number", valueSet["SerialNumber"].ToString());
                    conv.devLicenseDetails.Add("Number of TAGS", (valueSet["NUMTAGS"] == null ? string.Empty : valueSet["NUMTAGS"].ToString()));
                    conv.devLicenseDetails.Add("Licensed Serial Ports", (valueSet["LicSPorts"] == null ? string.Empty : valueSet["LicSPorts"].ToString()));
                    conv.devLicenseDetails.Add("Licensed Ethernet Ports", (valueSet["LicEPorts"] == null ? string.Empty : valueSet["LicEPorts"].ToString()));
                    conv.devLicenseDetails.Add("Licensed IRIG B Available", (valueSet["ISIRIGBLICNCD"] == null ? string.Empty : valueSet["ISIRIGBLICNCD"].ToString()));
                    // Protocol and add-on lists are converted from numbers to names, while the
                    // other values are shown as stored.
                    conv.devLicenseDetails.Add("Licensed Master Protocols", (valueSet["LICMPRTCLS"] == null ? string.Empty : getProtocolDetails(valueSet["LICMPRTCLS"].ToString())));
                    conv.devLicenseDetails.Add("Licensed Slave Protocols", (valueSet["LICSPRTCLS"] == null ? string.Empty : getProtocolDetails(valueSet["LICSPRTCLS"].ToString())));
                    conv.devLicenseDetails.Add("Licensed Peer Protocol", (valueSet["LICPEERS"] == null ? string.Empty : getProtocolDetails(valueSet["LICPEERS"].ToString())));
                    conv.devLicenseDetails.Add("Licensed Add On Module", (valueSet["LICADDONS"] == null ? string.Empty : getProtocolDetails(valueSet["LICADDONS"].ToString())));

                    conv.devLicenseDetails.Add("Valid From", valueSet["Valid From"].ToString());
                    conv.devLicenseDetails.Add("Valid Till", valueSet["Valid Till"].ToString());
                    conv.devLicenseDetails.Add("Issuer", valueSet["Issuer"].ToString());
                }
            }
        }
        /// <summary>
        /// Splits on commas, skips empty items and maps each number to its GPCProtocolsEnum name
        /// followed by ",\n", then cuts only the final character. For example, "3,,5" yields two
        /// names, and a non-numeric item throws FormatException.
        /// </summary>
        public string getProtocolDetails(string list)
        {
            string ret = string.Empty;
            string[] protoOids = list.Split(',');
            foreach (string proto in protoOids)
            {
                if (!string.IsNullOrEmpty(proto))
                    ret += OIDMap.getLicensedProtocolName(Convert.ToInt32(proto)) + ",\n";
            }
            if (ret.Length > 0)
                return ret.Substring(0, ret.Length - 1);
            return string.Empty;
        }

    }
}
