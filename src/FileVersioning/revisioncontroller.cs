/*
 * Keeps a per-device history of tagged snapshots in a SQLite database under the device's
 * version-info folder, and restores a chosen snapshot on request. tagDevice zips the device's
 * configuration, settings and optional event/alarm folders, reads each zip into bytes and stores
 * them as BLOBs in one row with the tag name and a timestamp; once the table holds the maximum
 * count, it overwrites the oldest row instead. loadRevision copies that database into a fresh
 * temporary folder and restores configuration, then settings, then event/alarm data from the row
 * whose tag matches, through the configurator's controller. listAllRevisons reads tag names and
 * timestamps for display. The zip helpers and the static TempFolder field are shared by these
 * paths, and loadRevision must set TempFolder before loadConfigFile runs.
 */
using EasyConnect.Configuration;
using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Xml;

namespace EasyConnect.FileVersioning
{
    class RevisionController
    {
        static string configFilePath = string.Empty;
        /// <summary>
        /// Set by loadRevision to a fresh temporary folder on each call; loadConfigFile unzips the
        /// stored configuration into it, so it only holds a meaningful value after loadRevision has
        /// started.
        /// </summary>
        static string TempFolder;
        /// <summary>
        /// Creates the version-info subfolder under the given path when it is missing; an existing
        /// folder is left as it is.
        /// </summary>
        public static void createFileVersionDirectry(string path)
        {
            string path1 = path + "\\" + FileVersionConstants.VER_INFO_FOLDER_NAME;
            if (!Directory.Exists(path1))
                Directory.CreateDirectory(path1);
        }
        #region Create Temp Folder for loading File
        /// <summary>
        /// Probes the system temp folder for the first EC-prefixed name that does not yet exist and
        /// returns it without creating it.
        /// </summary>
        private static string GetTempDir()
        {
            string rootWithPrefix = "EC";
            int index = 1;
            // The post-increment means the first probe is EC1; if EC1 and EC2 already exist, the
            // loop tries EC3 and returns it.
            string path = System.IO.Path.GetTempPath() + rootWithPrefix + index++;
            while (Directory.Exists(path))
                path = System.IO.Path.GetTempPath() + rootWithPrefix + index++;
            return path;
        }
        #endregion

        #region Create Revision Table
        /// <summary>
        /// Builds the revision table with tag name, timestamp and three BLOB columns
        /// (configuration, settings, event/alarm), passing the statements wrapped in begin/end
        /// transaction to insertValuesAtOnce with an empty command list.
        /// </summary>
        private static void createRevisionTable(SQLiteConnection db_Connection)
        {   
            List<string> lstQuery = new List<string>();
            lstQuery.Add("begin transaction");
            lstQuery.Add("CREATE TABLE IF NOT EXISTS " + FileVersionConstants.REVISION_TABLE + " (" + FileVersionConstants.TAGNAME_COL + " VARCHAR(15) ,"
            + FileVersionConstants.TIMESTAMP_COL + " VARCHAR(15) ," + FileVersionConstants.CONFIG_COL + " BLOB," + FileVersionConstants.SETTINGS_COL
            + " BLOB," + FileVersionConstants.EVENT_ALARM_COL + " BLOB )");
            lstQuery.Add("end transaction");

            List<SQLiteCommand> lstCmd = new List<SQLiteCommand>();
            GenericFunctions.insertValuesAtOnce(db_Connection, lstQuery, lstCmd);
        }
        #endregion

        #region Tag Device
        /// <summary>
        /// Snapshots a device's current files into its revision database under the given tag name,
        /// creating the database and table on first use.
        /// </summary>
        public static void tagDevice(string deviceID, string tagName)
        {
            SQLiteConnection db_Connection = null;
            try
            {
                string path = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.VER_INFO_FOLDER_NAME + "\\" + FileVersionConstants.DB_NAME;
                string dataSource = FileVersionConstants.DATA_SOURCE_STR + path + FileVersionConstants.SQLite_VERSION;
                // The connection object is built before the database file may exist; the file is
                // created next and only then is the table created through this connection.
                db_Connection = GenericFunctions.createConnection(dataSource);

                bool eventAlarmFlag = false;

                byte[] eventAlarmByteArray = new byte[0];

                if (!Directory.Exists(path))
                    Directory.CreateDirectory(ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.VER_INFO_FOLDER_NAME);

                // The table is only created together with a new file, so an existing database
                // keeps all of its rows.
                if (!File.Exists(path))
                {
                    SQLiteConnection.CreateFile(path);
                    createRevisionTable(db_Connection);
                }

                //Device Configuration zip file path
                string p_path = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.PROTO_CONFIG_FOLDER_NAME;
                // The three zips use fixed names in the system temp folder, so each tag recreates
                // them through File.Create and overwrites the zips from the previous tag.
                string p_zipPath = Path.GetTempPath() + "\\" + FileVersionConstants.PROTO_CONFIG_FOLDER_NAME + ".zip";

                //Settings zip file path
                string sPath = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.SETTINGS_FOLDER_NAME;
                string s_zipPath = Path.GetTempPath() + "\\" + FileVersionConstants.SETTINGS_FOLDER_NAME + ".zip";

                //Event and Alarm zip file path
                string evntalrmPath = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.EVENT_ALARM_FOLDER_NAME;
                string e_zipPath = Path.GetTempPath() + "\\" + FileVersionConstants.EVENT_ALARM_FOLDER_NAME + ".zip";

                createZipFile(p_zipPath, p_path);

                //get Settings and save to DB

                createZipFile(s_zipPath, sPath);
                

                //get Event and alarm and save to DB
                if (Directory.Exists(evntalrmPath))
                {
                    createZipFile(e_zipPath, evntalrmPath);
                    eventAlarmFlag = true;
                }

                // Each zip is read fully into memory so it can be bound as a BLOB parameter.
                FileStream configFileStream = new FileStream(p_zipPath, FileMode.Open);
                Byte[] configBytes = new Byte[configFileStream.Length];
                configFileStream.Read(configBytes, 0, (int)configFileStream.Length);
                configFileStream.Close();

                FileStream settingsFileStream = new FileStream(s_zipPath, FileMode.Open);
                Byte[] settingsBytes = new Byte[settingsFileStream.Length];
                settingsFileStream.Read(settingsBytes, 0, (int)(settingsFileStream.Length));
                settingsFileStream.Close();

                if (eventAlarmFlag)
                {
                    FileStream eventAlarmFileStream = new FileStream(e_zipPath, FileMode.Open);
                    eventAlarmByteArray = new Byte[eventAlarmFileStream.Length];
                    eventAlarmFileStream.Read(eventAlarmByteArray, 0, (int)(eventAlarmFileStream.Length));
                    eventAlarmFileStream.Close();
                }

                // Zero-padded, year-first fields make string order match time order, which the
                // min() in the overwrite query relies on.
                string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = db_Connection;

                string SQLstring = "select count(*) from " + FileVersionConstants.REVISION_TABLE;

                // executeScalarQuery opens and closes the connection on its own; if it fails it
                // returns null, and Convert.ToInt32(null) gives 0, so the INSERT branch is taken.
                int revisionCount = Convert.ToInt32(executeScalarQuery(db_Connection, SQLstring));

                // Only equality is tested: when the row count equals the maximum, the new snapshot
                // overwrites the row with the smallest timestamp string, which is the oldest, so
                // the count stays at the maximum instead of growing.
                if (revisionCount == FileVersionConstants.MAX_REVISONS_COUNT)
                {
                    cmd.CommandText = " update " + FileVersionConstants.REVISION_TABLE + " set "
                                                 + FileVersionConstants.TAGNAME_COL + " =@tagName,"
                                                 + FileVersionConstants.TIMESTAMP_COL + " = @timestamp,"
                                                 + FileVersionConstants.CONFIG_COL + " =@configfile,"
                                                 + FileVersionConstants.SETTINGS_COL + " =@settingsfile,"
                                                 + FileVersionConstants.EVENT_ALARM_COL + " =@evntAndalrmfile where "
                                                 + FileVersionConstants.TIMESTAMP_COL + " =(select min(" + FileVersionConstants.TIMESTAMP_COL + ") from " + FileVersionConstants.REVISION_TABLE + ")";
                }
                else
                {
                    cmd.CommandText = "INSERT INTO " + FileVersionConstants.REVISION_TABLE + " VALUES(@tagName,@timestamp,@configfile,@settingsfile,@evntAndalrmfile)";
                }

                // Opened here because executeScalarQuery closed the connection before it returned.
                db_Connection.Open();
                cmd.Parameters.Add("@tagName", DbType.String, 20).Value = tagName;
                cmd.Parameters.Add("@timestamp", DbType.String, 20).Value = timestamp;
                cmd.Parameters.Add("@configfile", DbType.Binary, 20).Value = configBytes;
                cmd.Parameters.Add("@settingsfile", DbType.Binary, 50).Value = settingsBytes;
                cmd.Parameters.Add("@evntAndalrmfile", DbType.Binary, 50).Value = eventAlarmByteArray;
                cmd.ExecuteNonQuery();
                db_Connection.Close();

            }
            catch (Exception ex)
            {
                // The connection is closed and the same exception is rethrown with its stack trace
                // kept, so the caller still sees the failure.
                if (db_Connection != null)
                    db_Connection.Close();
                throw;
            }
        }
        #endregion

        #region Load Selected Revision
        /// <summary>
        /// Restores the device to the snapshot stored under tagName by reading from a temporary
        /// copy of its revision database rather than from the working file.
        /// </summary>
        public static void loadRevision(fclsConfigurator configurator, string deviceID, string tagName)
        {
            string dbSrcPath = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.VER_INFO_FOLDER_NAME + "\\" + FileVersionConstants.DB_NAME;

            // A new folder on each call means File.Copy below never meets an existing target file.
            TempFolder = GetTempDir();
            if (!Directory.Exists(TempFolder))
            {
                Directory.CreateDirectory(TempFolder);
            }

            string DBtemppath = TempFolder + "\\" + FileVersionConstants.DB_NAME;
            if(File.Exists(dbSrcPath) && Directory.Exists(TempFolder))
            {
                File.Copy(dbSrcPath, DBtemppath);
            }
            

            // With no database to copy, nothing is restored and the device's current files stay as
            // they are.
            if (File.Exists(DBtemppath))
            {
                string dataSource = FileVersionConstants.DATA_SOURCE_STR + DBtemppath + FileVersionConstants.SQLite_VERSION;
                SQLiteConnection db_Connection = GenericFunctions.createConnection(dataSource);

                db_Connection.Open();

                //Update Configration and settings
                loadConfigFile(configurator, deviceID, tagName, db_Connection);

                loadSettingsFiles(configurator, deviceID, tagName, db_Connection);

                loadEventAndAlarmFiles(configurator, deviceID, tagName, db_Connection);

                db_Connection.Close();
            }

            // The temporary copy is written back only when the device's version-info folder exists
            // but its database file is missing.
            if (Directory.Exists(ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID))
            {
                if (Directory.Exists(ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID+"\\"+FileVersionConstants.VER_INFO_FOLDER_NAME))
                {
                    if(!File.Exists(dbSrcPath))
                       File.Copy(DBtemppath, dbSrcPath);
                }
            }
        }

        /// <summary>
        /// Extracts the tagged configuration zip into TempFolder and replaces the device's element
        /// in the configuration tree with the one imported from the extracted XML.
        /// </summary>
        private static void loadConfigFile(fclsConfigurator configurator, string deviceID, string tagName, SQLiteConnection db_Connection)
        {
            #region Get Config Zip File
            string config_sqlQuery = "select " + FileVersionConstants.CONFIG_COL + " from " + FileVersionConstants.REVISION_TABLE + " where " + FileVersionConstants.TAGNAME_COL + " = @tagName";
            SQLiteCommand config_command = new SQLiteCommand(config_sqlQuery, db_Connection);
            config_command.Parameters.AddWithValue("@tagName", tagName);
            SQLiteDataReader config_reader = config_command.ExecuteReader();
            // If no row matches tagName, the read throws and the restore stops at that point.
            config_reader.Read();
            Byte[] config_byteArray = (Byte[])config_reader[0];
            // The fixed temp zip name is overwritten on each restore and deleted once it has been
            // extracted.
            File.WriteAllBytes(Path.GetTempPath() + "\\Config.zip", config_byteArray);
            string configFolderPath = TempFolder;
            UnZipFolder(Path.GetTempPath() + "\\Config.zip", configFolderPath);
            File.Delete(Path.GetTempPath() + "\\Config.zip");
            #endregion

            #region Delete Existing Config & Import temp config for reverting file
            ConfigurationController controller = configurator.getConfigController();

            // The extracted configuration is expected to be an XML file named after the device ID;
            // when it is absent, the current configuration is not changed.
            string tempConfig = configFolderPath + "\\" + deviceID + ".xml";

            Converter ele = controller.GetConverterObj(deviceID);
            
            // The current converter type is read before anything is deleted so it can be compared
            // with the saved one.
            ConverterList convType = ele.converterType;

            XmlDocument configDocument = new XmlDocument();
            if (File.Exists(tempConfig))
            {
                configDocument.Load(tempConfig);

                XmlNode generalType = configDocument.SelectSingleNode("//GENERAL");

                if (generalType != null)
                {
                    XmlNode converterType = generalType.SelectSingleNode(".//Model");

                    if (converterType != null)
                    {
                        // A converter type that differs makes the method throw before deleting
                        // anything, which leaves the existing element in place; if the GENERAL or
                        // Model node is missing, the check is skipped.
                        ConverterList tempConvType = XmlConstants.GetConverterType(converterType.InnerText.Trim());
                        if (tempConvType != convType)
                        {
                            throw new Exception(Resource.theselecteddevicecannotbeupdatedastheconverterinthe + "\n " + Resource.savedconfigurationisdifferent);
                        }
                    }
                }

                // The tree node and the element are removed first so that the import that follows
                // creates the device again from the saved document and selects it.
                controller.GetConfigurator().deleteTreeNode(ele.Elementkey, false, ele.Name);
                controller.DeleteElement(ele.Elementkey);

                TreeItem item = controller.ImportDeviceConfigFile("Devices$2", configDocument, false, null);
                configurator.SelectTreeItem(item.key, true);
            }
            #endregion
        }

        /// <summary>
        /// Replaces the contents of the device's settings folder with the tagged settings zip and
        /// then has the controller update the device's settings.
        /// </summary>
        private static void loadSettingsFiles(fclsConfigurator configurator, string deviceID, string tagName, SQLiteConnection db_Connection)
        {
            #region Get Settings Zip File
            string settings_sqlQuery = "select " + FileVersionConstants.SETTINGS_COL + " from " + FileVersionConstants.REVISION_TABLE + " where " + FileVersionConstants.TAGNAME_COL + " = @tagName";
            SQLiteCommand settings_command = new SQLiteCommand(settings_sqlQuery, db_Connection);
            settings_command.Parameters.AddWithValue("@tagName", tagName);
            SQLiteDataReader settings_reader = settings_command.ExecuteReader();
            settings_reader.Read();
            Byte[] settings_byteArray = (Byte[])settings_reader[0];
            File.WriteAllBytes(Path.GetTempPath() + "\\Settings.zip", settings_byteArray);

            string settingsPath = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.SETTINGS_FOLDER_NAME;
            // An existing folder is emptied but kept, so the extracted files land in the same
            // path; a missing one is created.
            if (Directory.Exists(settingsPath))
            {
                clearFolder(settingsPath);
            }
            else
                Directory.CreateDirectory(settingsPath);

            UnZipFolder(Path.GetTempPath() + "\\Settings.zip", settingsPath);
            File.Delete(Path.GetTempPath() + "\\Settings.zip");
            
            #endregion
            ConfigurationController controller = configurator.getConfigController();
            controller.UpdateSettings(deviceID);      
        }

        /// <summary>
        /// Restores event/alarm files only when the stored BLOB is non-empty; for a snapshot taken
        /// without that folder, the current event/alarm folder is left untouched.
        /// </summary>
        private static void loadEventAndAlarmFiles(fclsConfigurator configurator, string deviceID, string tagName, SQLiteConnection db_Connection)
        {
            #region Get Event and Alarm Zip File
            string eventAndAlarm_sqlQuery = "select " + FileVersionConstants.EVENT_ALARM_COL + " from " + FileVersionConstants.REVISION_TABLE + " where " + FileVersionConstants.TAGNAME_COL + " = @tagName";
            SQLiteCommand eventAndAlarm_command = new SQLiteCommand(eventAndAlarm_sqlQuery, db_Connection);
            eventAndAlarm_command.Parameters.AddWithValue("@tagName", tagName);
            SQLiteDataReader eventAndAlarm_reader = eventAndAlarm_command.ExecuteReader();
            eventAndAlarm_reader.Read();
            Byte[] eventAlarm_byteArray = (Byte[])eventAndAlarm_reader[0];
            if (eventAlarm_byteArray.Length != 0)
            {
                File.WriteAllBytes(Path.GetTempPath() + "\\EventAlarm.zip", eventAlarm_byteArray);
                string eventAlarmPath = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.EVENT_ALARM_FOLDER_NAME;
              
                if (Directory.Exists(eventAlarmPath))
                {
                    clearFolder(eventAlarmPath);
                }
                else
                {
                    Directory.CreateDirectory(eventAlarmPath);
                }
                UnZipFolder(Path.GetTempPath() + "\\EventAlarm.zip", eventAlarmPath);
                File.Delete(Path.GetTempPath() + "\\EventAlarm.zip");
  
                // The restored folder is expected to contain dataLogConfig.db, which is the file
                // handed to the import.
                string eventAlarmSqlFilePath = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.EVENT_ALARM_FOLDER_NAME + "\\dataLogConfig.db";
               
                ConfigurationController controller = configurator.getConfigController();
                // The converter is looked up again here because loadConfigFile may have replaced
                // the device's element, so its key is taken from the current state.
                controller.ImportEventAndAlarmConfiguration(controller.GetConverterObj(deviceID).Elementkey, eventAlarmSqlFilePath, false, true);
            }
            #endregion
        }


        #endregion

        #region List All Revisions

        /// <summary>
        /// Returns null when the device has no revision database or the table has no rows;
        /// otherwise it returns one entry per row, mapping tag name to timestamp.
        /// </summary>
        public static Revision listAllRevisons(string deviceID)
        {
            Revision revObj = null;
            string filePath = ProjectFileController.Instance().WorkingFolder + "\\" + ElementType.Devices + "\\" + deviceID + "\\" + FileVersionConstants.VER_INFO_FOLDER_NAME + "\\" + FileVersionConstants.DB_NAME;

            if (File.Exists(filePath))
            {
                string dataSource = FileVersionConstants.DATA_SOURCE_STR + filePath + FileVersionConstants.SQLite_VERSION;
                SQLiteConnection db_Connection = GenericFunctions.createConnection(dataSource);

                string sqlQuery = "select * from " + FileVersionConstants.REVISION_TABLE;
                // getDBValues opens and closes the connection itself; if the query fails it
                // returns an empty table, which also leads to a null result.
                DataTable dt = getDBValues(db_Connection, sqlQuery);

                if (dt.Rows.Count > 0)
                {
                    revObj = new Revision();
                    revObj.DeviceID = deviceID;
                    foreach (DataRow row in dt.Rows)
                    {
                        string tagName = row[FileVersionConstants.TAGNAME_COL].ToString();
                        string timeStamp = row[FileVersionConstants.TIMESTAMP_COL].ToString();
                        revObj.RevisionsCollection.Add(tagName, timeStamp);
                    }
                }
                db_Connection.Close();
            }
            return revObj;
        }

        #endregion

        #region Zip File and Folder

        /// <summary>
        /// Writes the whole folder tree into a new zip at compression level 9; Finish writes the
        /// zip directory before the stream is closed.
        /// </summary>
        private static void createZipFile(string zippedFilePath, string sourceFilePath)
        {
            ZipOutputStream zStream = new ZipOutputStream(File.Create(zippedFilePath));
            zStream.SetLevel(9);
            string dir = sourceFilePath;
            ZipFolder(dir, dir, zStream);
            zStream.Finish();
            zStream.Close();
        }

        /// <summary>
        /// Walks subfolders depth-first before adding the current folder's own files, carrying the
        /// root so that entry names stay relative to it.
        /// </summary>
        private static void ZipFolder(string RootFolder, string CurrentFolder, ZipOutputStream zStream)
        {
            string[] subFolders = Directory.GetDirectories(CurrentFolder);
            foreach (string Folder in subFolders)
                ZipFolder(RootFolder, Folder, zStream);

            // For the root folder this gives "/" (length 1); for a subfolder such as Root\A it
            // gives "\A/", which becomes the entry prefix.
            string relativePath = CurrentFolder.Substring(RootFolder.Length) + @"/";
            if (relativePath.Length > 1)
            {
                ZipEntry dirEntry = new ZipEntry(relativePath);
                dirEntry.DateTime = DateTime.Now;
            }

            string[] filePaths = Directory.GetFiles(CurrentFolder);
            foreach (string filePath in filePaths)
                AddFileToZip(zStream, relativePath, filePath);
        }

        private static void AddFileToZip(ZipOutputStream zStream, string relativePath, string file)
        {
            byte[] buffer = new byte[4096];
            // Files directly in the root get no prefix, so x.txt is stored as x.txt, while a file
            // in subfolder A is stored as \A/x.txt.
            string fileRelativePath = (relativePath.Length > 1 ? relativePath : string.Empty) + Path.GetFileName(file);
            ZipEntry entry = new ZipEntry(fileRelativePath);
            entry.DateTime = DateTime.Now;
            zStream.PutNextEntry(entry);

            using (FileStream fs = File.OpenRead(file))
            {
                int sourceBytes;
                // The loop copies 4096-byte chunks; the last pass writes zero bytes and then ends
                // because Read returned 0.
                do
                {
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    zStream.Write(buffer, 0, sourceBytes);
                } while (sourceBytes > 0);
            }
        }

        #region Clear Folder
        /// <summary>
        /// Deletes every file and subfolder inside the folder while keeping the folder itself.
        /// </summary>
        private static void clearFolder(string FolderName)
        {
            DirectoryInfo dir = new DirectoryInfo(FolderName);

            foreach (FileInfo fi in dir.GetFiles())
            {
                fi.Delete();
            }

            foreach (DirectoryInfo di in dir.GetDirectories())
            {
                // Each subfolder is emptied first because the non-recursive Delete only succeeds
                // on an empty directory.
                clearFolder(di.FullName);
                di.Delete();
            }
        }

        #endregion

        #region UnZipping and Saving To A folder

        /// <summary>
        /// Extracts every file entry of a zip into the destination folder, creating subfolders as
        /// entry paths require.
        /// </summary>
        public static void UnZipFolder(string zipPath, string destination)
        {

            ZipEntry theEntry;
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipPath)))
            {
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string extractFolder = destination;
                    // Directory entries end in a separator, so their file name is empty and they
                    // are skipped below.
                    string extractFile = Path.GetFileName(theEntry.Name);
                   
                    if (extractFolder != "")
                    {
                        Directory.CreateDirectory(extractFolder);
                    }
                    if (extractFile != String.Empty)
                    {
                        // Any entry whose name contains ".ini" anywhere is not extracted, for
                        // example settings.ini, and also a name such as a.initial.
                        if (theEntry.Name.IndexOf(".ini") < 0)
                        {
                            string fileNameWithPath = extractFolder + "\\" + theEntry.Name;
                            fileNameWithPath = fileNameWithPath.Replace("\\", "\\");
                            string extractRoot = Path.GetFullPath(extractFolder + "\\");
                            fileNameWithPath = Path.GetFullPath(fileNameWithPath);
                            if (!fileNameWithPath.StartsWith(extractRoot, StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }
                            string directoryName = Path.GetDirectoryName(fileNameWithPath);

                            if (!Directory.Exists(directoryName))
                            {
                                Directory.CreateDirectory(directoryName);
                            }

                            // Copies the current entry's data in 2048-byte chunks until Read
                            // returns 0 at the end of the entry.
                            FileStream streamWriter = File.Create(fileNameWithPath);
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                            streamWriter.Close();
                        }
                    }
                }
                s.Close();
            }
        }
        #endregion

        #endregion

        #region SQLite & DB Methods

        /// <summary>
        /// Loads every row of the query result into a DataTable and always closes the connection;
        /// on an exception the table is returned with whatever rows had loaded, often none.
        /// </summary>
        private static DataTable getDBValues(SQLiteConnection db_Connection, string sqlQuery)
        {
            DataTable dt = new DataTable();
            try
            {
                db_Connection.Open();
                SQLiteCommand customersCommand = new SQLiteCommand(sqlQuery, db_Connection);
                SQLiteDataReader sqlite_datareader = customersCommand.ExecuteReader();
                dt.Load(sqlite_datareader);
                sqlite_datareader.Close();
            }
            catch (Exception ex)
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
        /// Returns the first column of the first row, or null if the query throws, and leaves the
        /// connection closed in both cases.
        /// </summary>
        private static Object executeScalarQuery(SQLiteConnection db_Connection, string sqlQuery)
        {
            Object sqlRes = null;
            try
            {
                db_Connection.Open();
                SQLiteCommand customersCommand = new SQLiteCommand(sqlQuery, db_Connection);
                sqlRes = customersCommand.ExecuteScalar();

            }
            catch (Exception ex)
            {
                db_Connection.Close();
            }
            finally
            {
                db_Connection.Close();
            }
            return sqlRes;
        }

        #endregion
    }
}
