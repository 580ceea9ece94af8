/*
 * Turns file-log records into a single description string, stores them through the user-management
 * database, and can start a database audit trail. Instance lazily builds one shared controller and
 * wires it to the configuration and project controllers. The constructor does not open a
 * connection; it takes the one held statically by UserMgmtDBController. createFileLogStruct builds
 * an EVENT record from a file path and passes it to writeLog, which shapes the text according to
 * the record type before the insert.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.DBManagement.DBMgmt;
using EasyConnect.GlobalData;
using EasyConnect.UserManagement;
using EasyConnect.UserManagement.DBMgmt;

namespace EasyConnect.DBManagement.LogManagament
{
    class LogController
    {
        string dbConnString = string.Empty;
        /// <summary>
        /// The connection is copied from UserMgmtDBController.db_Connection when the object is
        /// constructed, so it holds whatever that field contained at that moment.
        /// </summary>
        SQLiteConnection db_Connection = null; SQLiteCommand command = null;
        private ProjectFileController projectCtlr;
        private ConfigurationController configCtlr;
        private static LogController instance;

        /// <summary>
        /// Rebuilt on every read from the current user's roaming application-data folder, giving
        /// &lt;AppData&gt;\...\Devices\ApplicationLog\ECLog.txt, where the Devices segment is the
        /// enum member's name.
        /// </summary>
        public string TmpLogFile
        {
            get
            {
                string SpecialPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Kalkitech\EasyConnect";
                return (SpecialPath + @"\" + Convert.ToString(GlobalData.ElementType.Devices) + @"\ApplicationLog\ECLog.txt");
            }
        }

        /// <summary>
        /// The first call creates the instance and sets its controller references; later calls
        /// return that same object. The constructor is public, so an instance created directly has
        /// no configCtlr or projectCtlr.
        /// </summary>
        public static LogController Instance()
        {
            if (instance == null)
            {
                instance = new LogController();
                instance.configCtlr = EasyConnect.Configuration.ConfigurationController.Instance();
                instance.projectCtlr = ProjectFileController.Instance();
            }
            return instance;
        }
        public LogController()
        {
            db_Connection = UserMgmtDBController.db_Connection;
        }


        public void createFileLogStruct(string path, string desc, GlobalData.FileLogData type)
        {
            GlobalData.FileLogStruct fileLogInfo = new GlobalData.FileLogStruct();
            fileLogInfo.path = path;
            string[] extype = fileLogInfo.path.Split('.');
            // The text after the last dot is treated as the extension and cut from the end of the
            // path. For example, "C:\a\dev.xml" splits into ["C:\a\dev","xml"], and Substring(0,
            // 12-3-1=8) yields "Added xml to C:\a\dev". A path with no dot makes the length -1,
            // which Math.Max raises to 0, giving "Added <path> to ".
            fileLogInfo.description = "Added " + extype[extype.Length - 1] + " to " + fileLogInfo.path.Substring(0, Math.Max(0, fileLogInfo.path.Length - extype[extype.Length - 1].Length-1));
            fileLogInfo.type = GlobalData.FileLogData.EVENT;
            // The record is written through the shared instance, not through this object.
            LogController logController = LogController.Instance();
            logController.writeLog(fileLogInfo);
        }

        public void writeLog(GlobalData.FileLogStruct logData)
        {
            // Any exception raised while building the text or inserting the record is caught and
            // discarded, so a logging failure never reaches the caller.
            try
            {
                string desc = "";
                if (logData.type == GlobalData.FileLogData.DATA_MODIFIED)
                {
                    // DATA_MODIFIED records read param.HeaderText together with the old and new
                    // XML values, so param must be set for this type.
                    desc = desc + logData.path + "- Modified " + logData.param.HeaderText + " - " + logData.oldXmlVal + " to " + logData.newXmlVal;
                }
                else if (logData.type == GlobalData.FileLogData.EVENT)
                {
                    desc = desc + logData.description;
                }
                else if (logData.type == GlobalData.FileLogData.FIRMWARE_EVENT)
                {
                    desc = desc + logData.description;
                }
                else if (logData.type == GlobalData.FileLogData.FILE_EVENT)
                {
                    // Filename and path are added only when at least one of them is non-empty and
                    // the description contains "save" or "open". The match is case-sensitive, so
                    // "Saved" takes the plain branch. Example: description "File save", filename
                    // "A.ecf", path "C:\cfg" gives "File save-A.ecf at path C:\cfg".
                    if (logData.filename != string.Empty || logData.path != string.Empty)
                    {
                        if (logData.description.Contains("save"))
                        {
                            desc = desc + logData.description + "-" + logData.filename + " at path " + logData.path;
                        }
                        else if (logData.description.Contains("open"))
                        {
                            desc = desc + logData.description + "-" + logData.filename + " from path " + logData.path;

                        }
                        else
                            desc = desc + logData.description;
                    }
                    else
                        desc = desc + logData.description;
                }

                // The formatted text replaces the description before the insert. Any type other
                // than the four handled ones ends up with an empty description.
                logData.description = desc;
                UserMgmtDBController.insertObject(logData);                
            }
            catch (Exception ex)
            {

            }

        }
        static string initialStrtTime = null;
        public void writeDBLog()
        {

            // Passes the static start-time string unchanged to
            // DBMgmtController.connectforDBAuditTrail; nothing in this class assigns it.
            DBMgmtController.connectforDBAuditTrail(initialStrtTime);
        }



    }

}
