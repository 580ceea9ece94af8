/*
 * Static helpers for the program, with no shared state: each method works only from its arguments.
 * The protocol and hardware lookups are switch tables keyed on exact protocol strings or
 * ConverterList values. The SQLite helpers take a closed connection, open it, run one query or a
 * batch, and close it again. The rest come in matching pairs: salted password hashing with a check
 * that also accepts older MD5 values, model-to-display-name mapping and its reverse, tar.gz and
 * zip creation and extraction, and a hex-string parser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SQLite;


namespace EasyConnect.GlobalData
{
    class GenericFunctions
    {
        #region ----Protocol Functions----

        /// <summary>
        /// Returns 1 for each protocol string listed below and 0 for any other value, including
        /// null or a differently cased name, because the switch compares exact strings. For example
        /// "Modbus_RTU_Master" gives 1, while "Modbus_TCP_Master" matches no case and keeps the
        /// initial 0. Every case sets the same value, so the table acts as a set of protocols
        /// allowed one such channel.
        /// </summary>
        public static int GetRChannelMaxCount(string protocolType)
        {
            int maxCount = 0;
            switch (protocolType)
            {
                case "Modbus_RTU_Master":
                    maxCount = 1;
                    break;
                case "Modbus_RTU_Slave":
                    maxCount = 1;
                    break;
                case "DNP_Serial_Master":
                    maxCount = 1;
                    break;
                case "DNP_Serial_Slave":
                    maxCount = 1;
                    break;
                case "IEC_101_Master":
                    //IEC101 master transparent can only be used by one channel.
                    maxCount = 1;
                    break;
                case "IEC_104_Slave":
                    maxCount = 1;
                    break;
                case "Courier_Master":
                    maxCount = 1;
                    break;
                case "SPA_Master":
                    maxCount = 1;
                    break;
                case "SEL_Master":
                    maxCount = 1;
                    break;
                case "IEC_103_Master":
                    maxCount = 1;
                    break;
                case "Event_Logger_Master":
                    maxCount = 1;
                    break;
                case "PROCOME_Master":
                    maxCount = 1;
                    break;
            }

            return maxCount;
        }

        /// <summary>
        /// Uses the same exact-match rule as GetRChannelMaxCount but a separate set of protocols,
        /// and only these five get 1. A protocol can be in one table and not the other:
        /// "DNP_Serial_Master" gives 1 there and 0 here.
        /// </summary>
        public static int GetTChannelMaxCount(string protocolType)
        {
            int maxCount = 0;
            switch (protocolType)
            {
                case "Modbus_RTU_Master":
                    maxCount = 1;
                    break;
                case "SPA_Master":
                    maxCount = 1;
                    break;
                case "Courier_Master":
                    maxCount = 1;
                    break;
                case "SEPAM_Modbus_Master":
                    maxCount = 1;
                    break;
                case "IEC_103_Master":
                    maxCount = 1;
                    break;

            }

            return maxCount;
        }

        /// <summary>
        /// Hands the work to ProtocolList.getProtocolType and overwrites the NULL starting value on
        /// every call, so what an unknown name returns depends only on that method.
        /// </summary>
        public static ChannelType GetChannelType(string protocolType)
        {
            ChannelType channelType = ChannelType.NULL;

            channelType = ProtocolList.getProtocolType(protocolType);

            return channelType;
        }

        /// <summary>
        /// Only "Transparent_Peer" gets 1; every other string goes through the empty default and
        /// returns 0.
        /// </summary>
        public static int GetOutputTransparentChannelMaxCount(string protocolType)
        {
            int maxCount = 0;
            switch (protocolType)
            {
                case "Transparent_Peer":
                    maxCount = 1;
                    break;
                default:
                    break;
            }

            return maxCount;
        }

        /// <summary>
        /// Builds the model list by reflection over ConverterList, so a member added to that enum
        /// appears here with no other change. The public static members of an enum are its named
        /// values. The one spelled "NULL" is skipped so it never appears as a choice, and each
        /// entry is the member name as a plain string, for example "SYNC211".
        /// </summary>
        public static ArrayList GetAllModelNames()
        {
            ArrayList modelList = new ArrayList();
            MemberInfo[] memberInfos = typeof(ConverterList).GetMembers(BindingFlags.Static | BindingFlags.Public);

            for (int i = 0; i < memberInfos.Length; i++)
            {
                if (memberInfos[i].Name != "NULL")
                    modelList.Add(memberInfos[i].Name);
            }
            return modelList;
        }
        #endregion

        #region ----HW Version Feature handling----
        //Function Definitions
        public static bool SupportDialup(ConverterList model)
        {
            // Each Support* method below is a membership test. It returns true only for the values
            // in its case group, and false for every other model, including NULL and any value
            // added to ConverterList later but not written into the group.
            switch (model)
            {
                case ConverterList.SYNC2100S6R1:
                case ConverterList.SYNC3000S8R2:
                case ConverterList.SYNC3000S16R2:
                case ConverterList.SYNC3000S16F2:
                case ConverterList.SYNC3000S12R6X:
                case ConverterList.KSGL_M:
                case ConverterList.SYNC211:
                case ConverterList.SYNC221:
                case ConverterList.SYNC241:
                case ConverterList.SYNC261:
                case ConverterList.SYNC1000:
                case ConverterList.SYNC1711:
                case ConverterList.SYNC1911:
                case ConverterList.SYNC2000S2R1:
                case ConverterList.SYNC2000S4R2:
                case ConverterList.SYNC2000S6F1:
                case ConverterList.SYNC2000S6R1:
                case ConverterList.SYNC2101:
                case ConverterList.SYNC2111:
                case ConverterList.SYNC2121:
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                case ConverterList.SYNC3000S8R3:
                case ConverterList.SYNC3000S16R4:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Every model that SupportDialup accepts is also accepted here except KSGL_M, which has
        /// dial-up but not VPN. SYNC1811, the SYNC3000S12 variants and the SYNC4000-series values
        /// appear here and not in the dial-up list.
        /// </summary>
        public static bool SupportVPN(ConverterList model)
        {
            switch (model)
            {
                case ConverterList.SYNC2100S6R1:
                case ConverterList.SYNC3000S8R2:
                case ConverterList.SYNC3000S16R2:
                case ConverterList.SYNC3000S16F2:
                case ConverterList.SYNC3000S12R6X:
                case ConverterList.SYNC211:
                case ConverterList.SYNC221:
                case ConverterList.SYNC241:
                case ConverterList.SYNC261:
                case ConverterList.SYNC1000:
                case ConverterList.SYNC1711:
                case ConverterList.SYNC1811:
                case ConverterList.SYNC1911:
                case ConverterList.SYNC2000S2R1:
                case ConverterList.SYNC2000S4R2:
                case ConverterList.SYNC2000S6F1:
                case ConverterList.SYNC2000S6R1:
                case ConverterList.SYNC2101:
                case ConverterList.SYNC2111:
                case ConverterList.SYNC2121:
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                case ConverterList.SYNC3000S8R3:
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S16R4:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                case ConverterList.SYNC4000CCG:
                case ConverterList.SYNC4021M2MGateway:
                case ConverterList.SYNC4000PDC:
                case ConverterList.SYNC4000Cloud:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Some models with dial-up and VPN are not in this list; for example SYNC261 returns false
        /// here.
        /// </summary>
        public static bool SupportHMI(ConverterList model)
        {
            switch (model)
            {
                case ConverterList.SYNC1911:
                case ConverterList.SYNC2101:
                case ConverterList.SYNC2111:
                case ConverterList.SYNC2121:
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                case ConverterList.SYNC4000CCG:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Covers SYNC261 and the SYNC3000S12 variants listed, but not SYNC3000S12R6X, which
        /// returns false.
        /// </summary>
        public static bool SupportNATPolicies(ConverterList model)
        {
            switch (model)
            {
                case ConverterList.SYNC261:
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
        /// <summary>
        /// Accepts every model that SupportNATPolicies accepts, plus SYNC3000S8R3 and
        /// SYNC3000S16R4.
        /// </summary>
        public static bool SupportIEEE1588(ConverterList model)
        {
            switch (model)
            {
                case ConverterList.SYNC261:
                case ConverterList.SYNC3000S8R3:
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S16R4:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Same set as SupportIEEE1588 without SYNC261, so SYNC261 has IEEE 1588 but not IRIG-B.
        /// </summary>
        public static bool SupportIRIGB(ConverterList model)
        {
            switch (model)
            {
                case ConverterList.SYNC3000S8R3:
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S16R4:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Only these two models return true; every other value, including the other SYNC2101
        /// variants, returns false.
        /// </summary>
        public static bool SupportPORTFWD(ConverterList model)
        {
            switch (model)
            {
                case ConverterList.SYNC1911:
                case ConverterList.SYNC2101:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Base SYNC2111 and SYNC2121 are not listed and return false, even though SYNC2101 and the
        /// SYNC2111M2 and SYNC2111M3 variants return true.
        /// </summary>
        public static bool SupportTimeSynchronization(ConverterList model)
        {
            switch (model)
            {
                case ConverterList.SYNC211:
                case ConverterList.SYNC221:
                case ConverterList.SYNC241:
                case ConverterList.SYNC261:
                case ConverterList.SYNC1911:
                case ConverterList.SYNC2000S2R1:
                case ConverterList.SYNC2000S4R2:
                case ConverterList.SYNC2000S6F1:
                case ConverterList.SYNC2000S6R1:
                case ConverterList.SYNC2101:
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                case ConverterList.SYNC3000S8R3:
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S16R4:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                case ConverterList.SYNC4000CCG:
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Keys on the protocol name rather than the model, and the match is exact and
        /// case-sensitive. Names such as "IEC61850_Client" and "DLMSMaster" must be passed with
        /// exactly this spelling.
        /// </summary>
        public static bool SupportProtocolDiagnostic(string protocol)
        {
            switch (protocol)
            {
                case "IEC_101_Master":
                case "IEC_103_Master":
                case "IEC_104_Master":
                case "SPA_Master":
                case "Modbus_TCP_Master":
                case "Modbus_RTU_Master":
                case "DNP_Serial_Master":
                case "DNP_TCP_Master":
                case "Courier_Master":
                case "RP570_Master":
                case "IEC61850_Client":
                case "RTK_Master":
                case "SPORT_Master":
                case "ICCP_Peer":
                case "SEL_Master":
                case "SEPAM_Modbus_Master":
                case "Selbevio_Modbus_Master":
                case "DLMSMaster":
                case "Event_Logger_Master":
                case "IEC_1107_Master":
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Keys are the text shown to the user and values are the port names to store. They are the
        /// same except for SYNC1711, whose internal ports have a suffix in the key; for example the
        /// key "Com2(Internal: Modem)" maps to "Com2". A new dictionary is built on each call, so a
        /// caller can change it without affecting later calls.
        /// </summary>
        public static Dictionary<string, string> GetComPortDisplayList(ConverterList model)
        {
            Dictionary<string, string> comPortList = new Dictionary<string, string>();

            switch (model)
            {
                case ConverterList.KSGLS1R1OEM:
                case ConverterList.SYNC211:
                    {
                        comPortList.Add("Com1", "Com1");
                        break;
                    }
                case ConverterList.KSGL_S:
                case ConverterList.KSGLS2R1OEM:
                case ConverterList.SYNC221:
                case ConverterList.SYNC1000:
                case ConverterList.SYNC2000S2R1:
                case ConverterList.SYNC4000KPDCX:
                    {
                        // Each loop adds Com1 through ComN, and N is the group's port count, 2
                        // here, giving "Com1" and "Com2".
                        for (int i = 1; i <= 2; i++)
                        {
                            comPortList.Add("Com" + i.ToString(), "Com" + i.ToString());
                        }
                        break;
                    }
                case ConverterList.SYNC1711:
                    {
                        comPortList.Add("Com1", "Com1");
                        comPortList.Add("Com2(Internal: Modem)", "Com2");
                        comPortList.Add("Com3(Internal: RF)", "Com3");
                        break;
                    }
                case ConverterList.KSGL_M:
                case ConverterList.KSGL_P:
                case ConverterList.SYNC241:
                case ConverterList.SYNC261:
                case ConverterList.SYNC1911:
                case ConverterList.SYNC2000S4R2:
                case ConverterList.SYNC2101:
                case ConverterList.SYNC2111:
                case ConverterList.SYNC2121:
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                    {
                        for (int i = 1; i <= 4; i++)
                        {
                            comPortList.Add("Com" + i.ToString(), "Com" + i.ToString());
                        }
                        break;
                    }
                case ConverterList.SYNC2100S6R1:
                case ConverterList.SYNC2000S6F1:
                case ConverterList.SYNC2000S6R1:
                    {
                        for (int i = 1; i <= 6; i++)
                        {
                            comPortList.Add("Com" + i.ToString(), "Com" + i.ToString());
                        }
                        break;
                    }
                case ConverterList.SYNC3000S8R2:
                case ConverterList.SYNC3000S8R3:
                    {
                        for (int i = 1; i <= 8; i++)
                        {
                            comPortList.Add("Com" + i.ToString(), "Com" + i.ToString());
                        }
                        break;
                    }
                case ConverterList.SYNC3000S12R6X:
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                    {
                        for (int i = 1; i <= 12; i++)
                        {
                            comPortList.Add("Com" + i.ToString(), "Com" + i.ToString());
                        }
                        break;
                    }
                case ConverterList.SYNC3000S16R2:
                case ConverterList.SYNC3000S16F2:
                case ConverterList.KPG16:
                case ConverterList.SYNC3000S16R4:
                    {
                        for (int i = 1; i <= 16; i++)
                        {
                            comPortList.Add("Com" + i.ToString(), "Com" + i.ToString());
                        }
                        break;
                    }
                case ConverterList.SYNC4000Cloud:
                default:
                    {
                        // SYNC4000Cloud and every model not listed above, NULL included, get Com2
                        // through Com64: 63 entries, with no Com1.
                        for (int i = 2; i <= 64; i++)
                        {
                            comPortList.Add("Com" + i.ToString(), "Com" + i.ToString());
                        }
                        break;
                    }
            }

            return comPortList;
        }
        #endregion 

        #region ----DB Functionalities----

        /// <summary>
        /// This function is used to create a connection between App and DB
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static SQLiteConnection createConnection(string dbPath)
        {
            // The string goes to the SQLiteConnection constructor as its connection string. The
            // connection comes back unopened, and the helpers below open and close it on each
            // call.
            SQLiteConnection _db_Connection = new SQLiteConnection(dbPath);
            return _db_Connection;
        }
        
        /// <summary>
        /// This function is used to insert values at once in DB
        /// Ref:- http://stackoverflow.com/questions/8360265/how-to-insert-multiple-rows-into-a-table-with-c-a-prepared-statement
        /// http://stackoverflow.com/questions/6240063/sql-insert-multiple-rows-into-one-column /7172597#7172597
        /// </summary>
        /// <param name="db_Connection"></param>
        /// <param name="sqlLiteString"></param>
        /// <returns></returns>
        public static void insertValuesAtOnce(SQLiteConnection db_Connection, List<string> sqlLiteString, List<SQLiteCommand> sqlCmd)
        {
            // Commands built from the strings are appended to the caller's sqlCmd list, and then
            // every command in that list runs, including any it held before the call. The list
            // keeps them afterwards, so passing the same list again runs the earlier statements
            // again. This method opens no transaction, so if one statement fails, those before it
            // stay applied and the exception reaches the caller.
            try
            {
                db_Connection.Open();

                foreach (string sqlLiteString1 in sqlLiteString)
                {
                    sqlCmd.Add(new SQLiteCommand(sqlLiteString1, db_Connection));
                }

                foreach (SQLiteCommand cmd in sqlCmd)
                {
                    cmd.ExecuteNonQuery();
                }
                db_Connection.Close();
            }
            catch (Exception)
            {
                db_Connection.Close();
                // The connection is closed before the exception is rethrown, and the finally block
                // closes it once more.
                throw;
            }
            finally
            {
                db_Connection.Close();
            }
        }

        /// <summary>
        /// This function is used to create DB file at desired path
        /// </summary>
        /// <param name="dbPath"></param>
        public static void createDB(string dbPath)
        {
            // Creates the parent folder if needed, then an empty SQLite file if none exists, and
            // leaves an existing file untouched. Exceptions are caught and dropped, so the method
            // returns normally whether or not the file was made.
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(dbPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(dbPath));
                    // Inside this branch the folder has only just been created, so the file is
                    // made here, and the check below then finds it and does nothing.
                    if (!File.Exists(dbPath))
                        SQLiteConnection.CreateFile(dbPath);
                }
                if (!File.Exists(dbPath))
                    SQLiteConnection.CreateFile(dbPath);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// This function is used to get Datatable value from DB for specific SQL Query
        /// </summary>
        /// <param name="db_Connection"></param>
        /// <param name="sqlQuery"></param>
        /// <returns></returns>
        public static DataTable getDBValues(SQLiteConnection db_Connection, string sqlQuery)
        {
            // Opens the passed connection, loads every row the query returns into a new DataTable,
            // and closes the connection, so the connection must be closed on entry and is closed
            // on return. Exceptions are caught: the caller gets whatever the table held at that
            // point, which is an empty table if the query itself failed, the same as a query with
            // no rows.
            DataTable dataTable = new DataTable();
            try
            {
                db_Connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlQuery, db_Connection);
                SQLiteDataReader reader = cmd.ExecuteReader();
                dataTable.Load(reader);
                reader.Close();
                
            }
            catch (Exception )
            {
                db_Connection.Close();
            }
            finally
            {
                db_Connection.Close();
            }
            return dataTable;
        }

        /// <summary>
        /// This function is used to get single value from DB for specific SQL Query
        /// </summary>
        /// <param name="db_Connection"></param>
        /// <param name="sqlQuery"></param>
        /// <returns></returns>
        public static int getSingleValue(SQLiteConnection db_Connection, string sqlQuery)
        {
            // Starts at 0 so that a failed query, which never assigns cnt, converts to 0.
            Object cnt = 0;
            try
            {
                db_Connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(sqlQuery, db_Connection);
                cnt = cmd.ExecuteScalar();
            }
            catch (Exception)
            {
                db_Connection.Close();
            }
            finally
            {
                db_Connection.Close();
            }
            // ExecuteScalar returns the first column of the first row, and Convert.ToInt32 turns
            // null (no rows) into 0, so 0 can mean no value, a zero value or an error. A text
            // result "12" becomes 12. The conversion runs outside the try, so a value too large
            // for int throws OverflowException to the caller.
            return Convert.ToInt32(cnt);
        }
        #endregion ----DB Functionalities----

        #region ----Backup & Restore Functionalities----
        /// <summary>
        /// Function to calculate MD5 checksum of the given text.
        /// Ref: http://stackoverflow.com/questions/1056360/how-to-generate-an-md5-file-hash-in-c
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static string MD5Hash(string text)
        {
            // Hashes the ASCII bytes of the text, so each non-ASCII character is encoded as '?'
            // before hashing. The 16-byte digest comes back as 32 lowercase hex characters.
            // VerifyPasswordHash compares stored non-PBKDF2 values against this exact format.
            MD5 md5 = new MD5CryptoServiceProvider();

            //compute hash from the bytes of text
            md5.ComputeHash(Encoding.ASCII.GetBytes(text));

            //get hash result after compute it
            byte[] result = md5.Hash;

            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                //change it into 2 hexadecimal digits
                //for each byte
                strBuilder.Append(result[i].ToString("x2"));
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Salted PBKDF2 (HMAC-SHA256) hash of a password, kept as "PBKDF2$salt$hash" in Base64
        /// (77 characters); the salt is random, or the one given.
        /// </summary>
        internal static string PasswordHash(string text, byte[] salt = null)
        {
            // A salt given by the caller is used as is, which is how VerifyPasswordHash rebuilds a
            // stored hash; only a null salt gets 16 new random bytes.
            if (salt == null)
            {
                salt = new byte[16];
                new RNGCryptoServiceProvider().GetBytes(salt);
            }
            // Uses 100000 iterations of HMAC-SHA256 and 32 output bytes. With a 16-byte salt the
            // Base64 parts are 24 and 44 characters, so the result is 7 + 24 + 1 + 44 = 76
            // characters long.
            byte[] hash = new Rfc2898DeriveBytes(text, salt, 100000, HashAlgorithmName.SHA256).GetBytes(32);
            return "PBKDF2$" + Convert.ToBase64String(salt) + "$" + Convert.ToBase64String(hash);
        }

        /// <summary>
        /// True when the password gives the stored hash: the salted form of PasswordHash, or the
        /// unsalted MD5Hash that users saved before it still hold.
        /// </summary>
        internal static bool VerifyPasswordHash(string text, string stored)
        {
            // MD5Hash output is hex and contains no '$', so it splits into one part and takes the
            // MD5 branch; a PBKDF2 string splits into exactly three. The MD5 comparison is
            // case-sensitive, so a stored upper-case hex value never matches. A null stored value
            // makes Split throw.
            string[] parts = stored.Split('$');
            if (parts.Length != 3 || parts[0] != "PBKDF2")
                return stored == MD5Hash(text);
            // The salt is read from the middle part and the whole string is rebuilt and compared,
            // so the iteration count and output length here must stay equal to those in
            // PasswordHash. A middle part that is not valid Base64 throws FormatException.
            return stored == PasswordHash(text, Convert.FromBase64String(parts[1]));
        }

        #endregion

        /// <summary>
        /// Maps model names to display names, and returns any unlisted name unchanged; for example
        /// "SYNC211" stays "SYNC211". Several inputs share one output: "SYNC 3000-M3" and "SYNC
        /// 3000-M4" both give "SYNC3000-S12R6".
        /// </summary>
        public static string GetModelDisplayName(string devModel)
        {
            switch (devModel)
            {
                case "SYNC2000S2R1":
                    return "SYNC2000-S2R1";
                case "SYNC2000S6R1":
                    return "SYNC2000-S6R1";
                case "SYNC2000S6F1":
                    return "SYNC2000-S6F1";
                case "SYNC2000S4R2":
                    return "SYNC2000-S4R2";

                case "SYNC 3000-M3":
                case "SYNC 3000-M4":
                    return "SYNC3000-S12R6";

                case "SYNC3000S12R4":
                    return "SYNC3000-S12R4";
                case "SYNC 3000-M12":
                    return "SYNC3000-S12R2F2";
                case "SYNC3000S12R6PDC":
                    return "SYNC3000-S12R6-PDC";
                case "SYNC3000S12R6M2MGateway":
                    return "SYNC3000-S12R6-M2MGateway";
                case "SYNC4021M2MGateway":
                    return "SYNC4021-M2MGateway";
                case "SYNC4000PDC":
                    return "SYNC4000-PDC";
                case "SYNC4000Cloud":
                    return "SYNC4000-Cloud";
                case "SYNC4000CCG":
                    return "SYNC4011-Control Center Gateway";
                case "SYNC2111M2":
                    return "SYNC2111-M2 – Feeder RTU";
                case "SYNC2111M3":
                    return "SYNC2111-M3 – Feeder RTU";
                case "SYNC2101M1":
                    return "SYNC2101-M1 - Micro RTU";
                case "SYNC2101M2":
                    return "SYNC2101-M2 - Micro RTU";
                case "SYNC2101M6":
                    return "SYNC2101-M6 - Micro RTU";
                case "SYNC2101M7":
                    return "SYNC2101-M7 - Micro RTU";
                case "SYNC1711":
                    return "SYNC1711-LT Metering Data Concentrator";
                case "SYNC1811":
                    return "SYNC1811-M1( Cellular Gateway)";
                case "SYNC1911":
                    return "SYNC1911-Field Area Router";
                default:
                    return devModel;
            }
        }

        /// <summary>
        /// Reverse lookup of GetModelDisplayName, returning unmatched strings as they are. The two
        /// are not exact inverses: "SYNC 3000-M3" goes to "SYNC3000-S12R6" and comes back as
        /// "SYNC3000S12R6", and "SYNC 3000-M12" gives "SYNC3000-S12R2F2", which has no case here
        /// and is returned unchanged. Labels must match character for character; the Feeder RTU
        /// labels use an en dash and the Micro RTU labels use a hyphen.
        /// </summary>
        public static string GetModelfromDisplayName(string displayName)
        {
            switch (displayName)
            {
                case "SYNC2000-S2R1":
                    return "SYNC2000S2R1";
                case "SYNC2000-S6R1":
                    return "SYNC2000S6R1";
                case "SYNC2000-S6F1":
                    return "SYNC2000S6F1";
                case "SYNC2000-S4R2":
                    return "SYNC2000S4R2";
                case "SYNC3000-S12R6":
                    return "SYNC3000S12R6";
                case "SYNC3000-S12R4":
                    return "SYNC3000S12R4";
                case "SYNC3000-S12R2":
                    return "SYNC3000S12R2";
                case "SYNC3000-S12R6-PDC":
                    return "SYNC3000S12R6PDC";
                case "SYNC3000-S12R6-M2MGateway":
                    return "SYNC3000S12R6M2MGateway";
                case "SYNC4021-M2MGateway":
                    return "SYNC4021M2MGateway";
                case "SYNC4000-PDC":
                    return "SYNC4000PDC";
                case "SYNC4000-Cloud":
                    return "SYNC4000Cloud";
                case "SYNC4011-Control Center Gateway":
                    return "SYNC4000CCG";
                case "SYNC2111-M2 – Feeder RTU":
                    return "SYNC2111M2";
                case "SYNC2111-M3 – Feeder RTU":
                    return "SYNC2111M3";
                case "SYNC2101-M1 - Micro RTU":
                    return "SYNC2101M1";
                case "SYNC2101-M2 - Micro RTU":
                    return "SYNC2101M2";
                case "SYNC2101-M6 - Micro RTU":
                    return "SYNC2101M6";
                case "SYNC2101-M7 - Micro RTU":
                    return "SYNC2101M7";
                case "SYNC1711-LT Metering Data Concentrator":
                    return "SYNC1711";
                case "SYNC1811-M1( Cellular Gateway)":
                    return "SYNC1811";
                case "SYNC1911-Field Area Router":
                    return "SYNC1911";

                default:
                    return displayName;
            }
        }
        /// <summary>
        /// Exact, case-sensitive match against a fixed list of upper-case words, so "BAY" is a
        /// keyword while "Bay" or " BAY" is not, and null returns false.
        /// </summary>
        public static bool isHMIKeyword(string name)
        {
            switch (name)
            {
                case "STATIONCONTROL":
                case "BAY":
                case "BREAKER":
                case "EARTHSWITCH":
                case "ISOLATOR":
                case "TWOWAYTRANSFORMER":
                case "THREEWAYTRANSFORMER":
                case "VECTOR":
                case "BUTTON":
                case "CIRCLE":
                case "DATAFIELD":
                case "HYPERLINK":
                case "INCOMINGFEEDER":
                case "RECTANGLE":
                case "OUTGOINGFEEDER":
                case "LINE":
                case "BENDLINE":
                case "BENDPOINT":
                case "ARROWLINE":
                case "BENDARROWLINE":
                case "BENDDOTLINE":
                case "LABEL":
                case "TEXT":
                case "MIMIC":
                case "COLOR":
                case "MAIN":
                case "POPUP":
                case "POPUPCONFIG":
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        #region TarGzip Archives

        /// <summary>
        /// Creates a tar.gz archive
        /// </summary>
        /// <param name="tgzFilename">target archive filename</param>
        /// <param name="sourceDirectory">directory to archive</param>
        public static void CreateTarGZ(string tgzFilename, string sourceDirectory)
        {
            // Stacks file, gzip and tar streams, and writes every entry through the tar layer.
            // File.Create overwrites an archive already at that path.
            Stream outStream = File.Create(tgzFilename);
            Stream gzoStream = new GZipOutputStream(outStream);
            TarArchive tarArchive = TarArchive.CreateOutputTarArchive(gzoStream);

            // Note that the RootPath is currently case sensitive and must be forward slashes e.g. "c:/temp"
            // and must not end with a slash, otherwise cuts off first char of filename
            tarArchive.RootPath = sourceDirectory.Replace('\\', '/');
            // Example: "C:\temp\cfg\" becomes "C:/temp/cfg/" after the replace above and
            // "C:/temp/cfg" after this trim.
            if (tarArchive.RootPath.EndsWith("/"))
                tarArchive.RootPath = tarArchive.RootPath.Remove(tarArchive.RootPath.Length - 1);

            // Passes the source directory itself with recursion on, so the whole tree below it
            // goes into the archive.
            AddDirectoryFilesToTar(tarArchive, sourceDirectory, true);

            // Closing the tar archive will in turn close the gzo stream and out stream.
            // You must *not* close them yourself.
            tarArchive.Close();
        }

        /// <summary>
        /// Recurses down a directory tree
        /// </summary>
        private static void AddDirectoryFilesToTar(TarArchive tarArchive, string sourceDirectory, bool recurse)
        {
            // Write an entry for the directory itself.
            // Specify false for recursion here since the directory's files are added individually.
            TarEntry tarEntry = TarEntry.CreateEntryFromFile(sourceDirectory);
            tarArchive.WriteEntry(tarEntry, false);

            // Write each file to the tar.
            string[] filenames = Directory.GetFiles(sourceDirectory);
            foreach (string filename in filenames)
            {
                tarEntry = TarEntry.CreateEntryFromFile(filename);
                tarArchive.WriteEntry(tarEntry, true);
            }

            // Recursion is depth first. A directory's own entry and its files are written before
            // its subdirectories, so each parent entry comes before its children in the archive,
            // and an empty directory still gets its own entry.
            if (recurse)
            {
                // Recurse.
                string[] directories = Directory.GetDirectories(sourceDirectory);
                foreach (string directory in directories)
                    AddDirectoryFilesToTar(tarArchive, directory, recurse);
            }
        }

        /// <summary>
        /// Extract an archive.  The target directory and archive must be specified
        /// </summary>
        /// <param name="tgzArchiveName">archive to extract</param>
        /// <param name="destDirectry">target directory to extract into (created if not exists)</param>
        public static void ExtractTarGZ(String tgzArchiveName, String destDirectry)
        {
            // Opens the layers in the reverse order of CreateTarGZ, extracts every entry under
            // destDirectry, then closes the tar archive and both streams.
            Stream inStream = File.OpenRead(tgzArchiveName);
            Stream gzipStream = new GZipInputStream(inStream);

            TarArchive tarArchive = TarArchive.CreateInputTarArchive(gzipStream);
            tarArchive.ExtractContents(destDirectry);
            tarArchive.Close();

            gzipStream.Close();
            inStream.Close();
        }

        #endregion

        #region ZipArchives

        /// <summary>
        /// Only file entries are extracted; directory entries are skipped because no folder is
        /// recreated below outFolder. Two entries with the same file name in different folders go
        /// to the same path, and File.Create truncates, so the one read last wins.
        /// </summary>
        public static void ExtractZipFolder(string zipPath, string outFolder)
        {
            ZipFile zf = null;
            try
            {
                FileStream fs = File.OpenRead(zipPath);
                zf = new ZipFile(fs);

                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue; 
                    }

                    byte[] buffer = new byte[4096];     // 4K is optimum
                    Stream zipStream = zf.GetInputStream(zipEntry);

                    // Only the file name of the entry is used, so all files land directly in the output folder.
                    String fullZipToPath = Path.Combine(outFolder, Path.GetFileName(zipEntry.Name));
                    string directoryName = Path.GetDirectoryName(fullZipToPath);
                    // Every path's folder is outFolder itself, so this creates outFolder when it
                    // is missing and otherwise does nothing.
                    if (directoryName.Length > 0)
                        Directory.CreateDirectory(directoryName);

                    // Unzip file in buffered chunks. This is just as fast as unpacking
                    // to a buffer the full size of the file, but does not waste memory.
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true; // Makes close also shut the underlying stream
                    zf.Close(); // Ensure we release resources
                }
            }
        }


        /// <summary>
        /// Zip counterpart of CreateTarGZ. ExtractZipFolder writes every file straight into one
        /// folder, so a zip made here from nested folders does not come back with the same layout.
        /// </summary>
        public static void CreateZipFolder(string zipFileName, string infolder)
        {
            // first parameter is zip file name
            // second parameter is which folder we need to zip,
            FastZip fastZip = new FastZip();

            // Delete zip file if already file exists
            if (File.Exists(zipFileName))
                File.Delete(zipFileName);

            // In third parameter, True means zip the sub folders, if any
            // In fourth parameter: "" is the file filter
            fastZip.CreateZip(zipFileName, infolder, true, "");
        }

        #endregion
        /// <summary>
        /// Converts string Hex to byte[]
        /// </summary>
        /// <param name="hex">string hex</param>
        /// <returns>byte[]</returns>
        public static byte[] StringToByteArray(string hex)
        {

            // Parses two characters at each even index, so "0A1f" gives {0x0A, 0x1F}, in either
            // letter case, and an empty string gives an empty array. An odd length such as "ABC"
            // throws ArgumentOutOfRangeException at Substring(2, 2), and a non-hex pair throws
            // FormatException.
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }
    }
}
