/*
 * Reads database connection details from a properties file, checks a user's login and access
 * rights against that database, copies audit lines from a temporary log into it, and stores or
 * fetches a single configuration file there. getDataBaseInfo has to run first. It fills the four
 * DBValues settings (address, database name, user, password) and sets ApplicationData.databaseType
 * to 1 for SQL Server or 2 for MySQL. Every other public method reads that shared state and hands
 * off to a SQL Server or MySQL twin, which builds its own connection and closes it in a finally
 * block. The wrappers turn exceptions into message boxes, and several failure paths clear DBValues
 * and set IsConndFrmSync5k to false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using EasyConnect.DBManagement.LogManagament;
using System.Data;
using EasyConnect.GlobalData;

namespace EasyConnect.DBManagement.DBMgmt
{
    /// <summary>
    /// Has only static members and keeps no state of its own, so every call depends on
    /// Settings.Default.DBValues and ApplicationData.databaseType as left by getDataBaseInfo. Each
    /// SQL Server method has a MySQL twin that issues the same steps in the other dialect, so a
    /// change to one usually needs the same change in the other.
    /// </summary>
    class DBMgmtController
    {
        #region const values
        /// <summary>
        /// Names of the three rows looked up in the accessrights table; the login checks turn a
        /// permitted right into access level 0, 1 or 2 in this same order.
        /// </summary>
        const string DCUAdmin = "DCU Admin";
        const string DCUEdit = "DCU Edit";
        const string DCUView = "DCU View";
        /// <summary>
        /// Compared exactly, case included, with the text after '=' on the driver line of the
        /// properties file; any other text leaves databaseType as it was.
        /// </summary>
        const string SQLServer = "com.microsoft.sqlserver.jdbc.SQLServerDriver";
        const string MySQLServer = "com.mysql.jdbc.Driver";
        #endregion
        
        #region Database Connection

        /// <summary>
        /// Returns 1 when the file gave a known driver and four non-empty values. Returns 0 when
        /// the user agrees to continue standalone and 2 when the user declines. A missing file, an
        /// incomplete file and an exception all end in the same kind of Yes/No prompt, and all of
        /// them clear DBValues and save IsConndFrmSync5k as false.
        /// </summary>
        public static int getDataBaseInfo()
        {
            try
            {
                // Four null slots are inserted so the indexer writes below have positions 0 to 3
                // to fill; any entries already in DBValues are pushed to later positions.
                EasyConnect.Properties.Settings.Default.DBValues.Insert(0, null);
                EasyConnect.Properties.Settings.Default.DBValues.Insert(1, null);
                EasyConnect.Properties.Settings.Default.DBValues.Insert(2, null);
                EasyConnect.Properties.Settings.Default.DBValues.Insert(3, null);

                // The flag is set and saved before the file is read; every failure path below sets
                // it back to false and saves again.
                EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = true;
                EasyConnect.Properties.Settings.Default.Save();

                StreamReader fileReader = null;
                string lineOfText = "";
                string values = "";

                // A missing file skips all parsing and goes straight to the standalone prompt in
                // the else branch.
                if (File.Exists(ApplicationData.Sync5kmdasFile))
                {
                    fileReader = new StreamReader(ApplicationData.Sync5kmdasFile);
                    lineOfText = fileReader.ReadLine();

                    while (lineOfText != null)
                    {
                        // Keys are found with Contains rather than an exact match, and the
                        // branches are tried in this order, so a line is taken by the first key it
                        // contains. A key that appears on several lines keeps the value from the
                        // last one.
                        if (lineOfText.Contains("mdas.database.driver"))
                        {
                            values = lineOfText.Substring(lineOfText.IndexOf('=') + 1);

                            if (values == SQLServer)
                                ApplicationData.databaseType = 1;
                            else if (values == MySQLServer)
                                ApplicationData.databaseType = 2;
                        }
                        else if (lineOfText.Contains("mdas.database.ip"))
                        {
                            values = lineOfText.Substring(lineOfText.IndexOf('=') + 1);
                            EasyConnect.Properties.Settings.Default.DBValues[0] = values;
                        }
                        else if (lineOfText.Contains("mdas.database.dbname"))
                        {
                            values = lineOfText.Substring(lineOfText.IndexOf('=') + 1);
                            EasyConnect.Properties.Settings.Default.DBValues[1] = values;
                        }
                        else if (lineOfText.Contains("mdas.database.user"))
                        {
                            values = lineOfText.Substring(lineOfText.IndexOf('=') + 1);
                            EasyConnect.Properties.Settings.Default.DBValues[2] = values;
                        }
                        else if (lineOfText.Contains("mdas.database.password"))
                        {
                            values = lineOfText.Substring(lineOfText.IndexOf('=') + 1);
                            EasyConnect.Properties.Settings.Default.DBValues[3] = values;
                        }
                        lineOfText = fileReader.ReadLine();
                    }
                    fileReader.Close();

                    // All four slots must be non-empty and the driver must have matched one of the
                    // two known names; one empty value is enough to send the user to the prompt
                    // below.
                    if (((ApplicationData.databaseType == 1) || (ApplicationData.databaseType == 2)) && (!string.IsNullOrEmpty(EasyConnect.Properties.Settings.Default.DBValues[0]))
                        && (!string.IsNullOrEmpty(EasyConnect.Properties.Settings.Default.DBValues[1]))
                        && (!string.IsNullOrEmpty(EasyConnect.Properties.Settings.Default.DBValues[2]))
                        && (!string.IsNullOrEmpty(EasyConnect.Properties.Settings.Default.DBValues[3])))
                    {
                        EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = true;
                        EasyConnect.Properties.Settings.Default.Save();
                        return 1;
                    }
                    else
                    {
                        // Both answers clear the values and drop the connected flag; only the
                        // return code differs, 0 for Yes and 2 for No, leaving the caller to tell
                        // them apart.
                        DialogResult dialogResult = MessageBox.Show(Resource.pleasecheckthedatabasetypeoripaddressordatabasenameorusernameorpasswordinmdaspropfile + "\n" + Resource.doyouwanttoopenstandaloneeasyconnect, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                        if (dialogResult == DialogResult.Yes)
                        {
                            EasyConnect.Properties.Settings.Default.DBValues.Clear();
                            EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                            EasyConnect.Properties.Settings.Default.Save();
                            return 0;
                        }
                        else
                        {
                            EasyConnect.Properties.Settings.Default.DBValues.Clear();
                            EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                            EasyConnect.Properties.Settings.Default.Save();
                            return 2;
                        }
                    }
                }
                else
                {
                    // On this path the settings are cleared and saved before the prompt as well as
                    // after it, so they are already reset while the dialog is open.
                    EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                    EasyConnect.Properties.Settings.Default.DBValues.Clear();
                    EasyConnect.Properties.Settings.Default.Save();
                    DialogResult dialogResult = MessageBox.Show(Resource.themdaspropfilewithsync5000databaseinformationismissing + "\n" + Resource.doyouwanttoopenstandaloneeasyconnect, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (dialogResult == DialogResult.Yes)
                    {
                        EasyConnect.Properties.Settings.Default.DBValues.Clear();
                        EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                        EasyConnect.Properties.Settings.Default.Save();
                        return 0;
                    }
                    else
                    {
                        EasyConnect.Properties.Settings.Default.DBValues.Clear();
                        EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                        EasyConnect.Properties.Settings.Default.Save();
                        return 2;
                    }
                }
            }
            catch
            {
                // Any exception from reading the file or saving the settings lands here and has
                // the same Yes/No outcome as a file with bad values.
                EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                EasyConnect.Properties.Settings.Default.DBValues.Clear();
                EasyConnect.Properties.Settings.Default.Save();
                DialogResult dialogResult = MessageBox.Show(Resource.errorwhileaccessingmdaspropfile + "\n" + Resource.doyouwanttoopenstandaloneeasyconnect, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                if (dialogResult == DialogResult.Yes)
                {
                    EasyConnect.Properties.Settings.Default.DBValues.Clear();
                    EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                    EasyConnect.Properties.Settings.Default.Save();
                    return 0;
                }
                else
                {
                    EasyConnect.Properties.Settings.Default.DBValues.Clear();
                    EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                    EasyConnect.Properties.Settings.Default.Save();
                    return 2;
                }
            }
        }

        /// <summary>
        /// Returns true only when the chosen provider finds the user and at least one permitted
        /// access right. Returns false without a prompt when databaseType is neither 1 nor 2.
        /// Exceptions from the provider methods, such as a failed connection or a missing row, are
        /// turned into prompts below.
        /// </summary>
        public static bool connecttoDBLogin(string Sync5kUser, string Sync5kPswrd)
        {
            try
            {
                if (ApplicationData.databaseType == 1)
                    return connecttoSqlServer(EasyConnect.Properties.Settings.Default.DBValues[0], EasyConnect.Properties.Settings.Default.DBValues[1],
                                                EasyConnect.Properties.Settings.Default.DBValues[2], EasyConnect.Properties.Settings.Default.DBValues[3], Sync5kUser, Sync5kPswrd);
                else if (ApplicationData.databaseType == 2)
                    return connecttoMySqlServer(EasyConnect.Properties.Settings.Default.DBValues[0], EasyConnect.Properties.Settings.Default.DBValues[1],
                                                EasyConnect.Properties.Settings.Default.DBValues[2], EasyConnect.Properties.Settings.Default.DBValues[3], Sync5kUser, Sync5kPswrd);
                else
                    return false;
            }
            catch (Exception ex)
            {
                // The exception text is matched against two resource strings; these cover a reader
                // indexed after Read found no row, which happens when an accessrights or
                // roleaccessrights row is missing.
                if ((ex.Message.Contains(Resource.invalidattempttoreadwhennodataispresent)) || (ex.Message.Contains(Resource.invalidattempttoaccessafieldbeforecallingread)))
                {
                    DialogResult dialogResult = MessageBox.Show(Resource.insufficientvaluesinsync5000database + "\n" + Resource.unabletologin + "\n" + Resource.doyouwanttoopenstandaloneeasyconnect, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (dialogResult == DialogResult.Yes)
                    {
                        EasyConnect.Properties.Settings.Default.DBValues.Clear();
                        EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                        EasyConnect.Properties.Settings.Default.Save();
                        return false;
                    }
                    else
                    {
                        EasyConnect.Properties.Settings.Default.DBValues.Clear();
                        EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                        EasyConnect.Properties.Settings.Default.Save();
                        // Application.Exit asks the message loops to close and then returns, so
                        // the method still reaches return false.
                        Application.Exit();
                        return false;
                    }
                }
                else
                {
                    // Any other exception, such as a failed Open from a wrong address or bad
                    // credentials, is reported as a connection problem, with the same clearing of
                    // settings as above.
                    DialogResult dialogResult = MessageBox.Show(Resource.unabletosestablishconnectiontothesqlormysqlserver + "\n" + Resource.pleasechecktheipaddressordatabasenameorusernameorpasswordinthemdaspropfile + "\n" + Resource.doyouwanttoopenstandaloneeasyconnect, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (dialogResult == DialogResult.Yes)
                    {
                        EasyConnect.Properties.Settings.Default.DBValues.Clear();
                        EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                        EasyConnect.Properties.Settings.Default.Save();
                        return false;
                    }
                    else
                    {
                        EasyConnect.Properties.Settings.Default.DBValues.Clear();
                        EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
                        EasyConnect.Properties.Settings.Default.Save();
                        Application.Exit();
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a connection from the four stored values and maps the three access-right names to
        /// their IDs. It then finds the user by name and hashed password and checks the user's role
        /// for each right. Denials are shown here in a message box and return false; exceptions go
        /// back to connecttoDBLogin.
        /// </summary>
        public static bool connecttoSqlServer(string ipAddress, string databaseName, string databaseUser, string databasePasswrd, string Sync5kUser, string Sync5kPswrd)
        {
            var connectionString = "Data Source=" + ipAddress +
                                    ";Initial Catalog=" + databaseName +
                                    ";User Id=" + databaseUser +
                                    ";Password=" + databasePasswrd;
            // Stays -1 when no right is permitted; otherwise becomes 0 for DCU Admin, 1 for DCU
            // Edit or 2 for DCU View.
            int accessLev = -1;
            SqlConnection cnn = new SqlConnection(connectionString);
            SqlDataReader rdr = null;

            Dictionary<string, int> accessRights = new Dictionary<string, int>();

            try
            {
                cnn.Open();

                SqlCommand cmd = new SqlCommand("select ID from accessrights where NAME='" + DCUAdmin + "'", cnn);

                rdr = cmd.ExecuteReader();
                // The result of Read is not checked, so when no row matches, reading rdr[0] throws
                // and connecttoDBLogin reports it as missing database values. Convert.ToInt16 also
                // throws for an ID outside -32768 to 32767.
                rdr.Read();

                accessRights.Add(DCUAdmin, Convert.ToInt16(rdr[0]));
                // Each reader is closed before the next ExecuteReader because a connection without
                // multiple active result sets allows only one open reader.
                rdr.Close();
                cmd.CommandText = "select ID from accessrights where NAME='" + DCUEdit + "'";

                rdr = cmd.ExecuteReader();
                rdr.Read();

                accessRights.Add(DCUEdit, Convert.ToInt16(rdr[0]));
                rdr.Close();
                cmd.CommandText = "select ID from accessrights where NAME='" + DCUView + "'";

                rdr = cmd.ExecuteReader();
                rdr.Read();

                accessRights.Add(DCUView, Convert.ToInt16(rdr[0]));
                rdr.Close();

                // "user" is quoted because USER is a reserved word in T-SQL. HASHBYTES hashes the
                // password parameter on the server, and the result is compared with the stored
                // PASSWORD column.
                cmd.CommandText = "Select ID,ROLEID from \"user\" where NAME=@name" +
                                   " AND PASSWORD=HASHBYTES('MD5',@password);";
                // A null name or password is sent as an empty string, so it simply fails to match
                // a row and does not raise an exception.
                cmd.Parameters.Add("@name", SqlDbType.VarChar).Value = Sync5kUser ?? string.Empty;
                cmd.Parameters.Add("@password", SqlDbType.VarChar).Value = Sync5kPswrd ?? string.Empty;
                rdr = cmd.ExecuteReader();

                int authID;
                // Only the first matching row is used; if no row matches, the user is told to
                // check the name and password and false is returned.
                if (rdr.Read() == true)
                {
                    authID = Convert.ToInt16(rdr[0]);
                    int roleID = Convert.ToInt16(rdr[1]);
                    rdr.Close();

                    // Rights are checked in the order the dictionary yields them. The first one
                    // whose PERMISSIONID is 2 fixes the level and ends the loop. Example: a role
                    // with PERMISSIONID 1 for DCU Admin and 2 for DCU Edit gives accessLev 1 and a
                    // true result.
                    foreach (var access in accessRights)
                    {
                        cmd.CommandText = "select PERMISSIONID from roleaccessrights where ACCESSRIGHTID='" +
                                            access.Value + "' AND ROLEID='" + roleID + "'";
                        rdr = cmd.ExecuteReader();
                        rdr.Read();

                        // A role with no roleaccessrights row for a right makes rdr[0] throw here,
                        // which also takes the insufficient-values path in connecttoDBLogin.
                        if (Convert.ToInt16(rdr[0]) == 2)
                        {
                            if (access.Key == DCUAdmin)
                            {
                                accessLev = 0;
                                // Breaking out leaves the current reader open; the finally block
                                // closes it before the connection.
                                break;
                            }
                            else if (access.Key == DCUEdit)
                            {
                                accessLev = 1;
                                break;
                            }
                            else if (access.Key == DCUView)
                            {
                                accessLev = 2;
                                break;
                            }
                        }
                        rdr.Close();
                    }
                    if (accessLev != -1)
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(Resource.accessdeniedpleaseenterausernamewithprivileges, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show(Resource.accessdeniedpleasechecktheusernameandpassword, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            finally
            {
                // Closes whichever reader is current, including one left open by a break, before
                // the connection; both steps also run when an exception escapes.
                if (rdr != null)
                    rdr.Close();

                if (cnn != null)
                    cnn.Close();
            }
        }

        /// <summary>
        /// Follows the same steps as connecttoSqlServer through the MySQL provider; only the
        /// quoting and the password comparison differ.
        /// </summary>
        public static bool connecttoMySqlServer(string ipAddress, string databaseName, string databaseUser, string databasePasswrd, string Sync5kUser, string Sync5kPswrd)
        {
            var connectionString = "Server = " + ipAddress + "; Database = " + databaseName +
                                    "; Uid = " + databaseUser + "; Pwd = " + databasePasswrd;
            int accessLev = -1;
            MySqlConnection cnn = new MySqlConnection(connectionString);
            MySqlDataReader rdr = null;

            Dictionary<string, int> accessRights = new Dictionary<string, int>();

            try
            {
                cnn.Open();

                // Values are wrapped in double quotes, which MySQL reads as string literals in its
                // default mode.
                MySqlCommand cmd = new MySqlCommand("select ID from accessrights where NAME=\"" + DCUAdmin + "\"", cnn);
                rdr = cmd.ExecuteReader();
                // As in the SQL Server version, a missing row is not caught here; indexing rdr[0]
                // throws and connecttoDBLogin handles it.
                rdr.Read();

                accessRights.Add(DCUAdmin, Convert.ToInt16(rdr[0]));
                // Closed before the next query because the connection can hold only one open
                // reader.
                rdr.Close();
                cmd.CommandText = "select ID from accessrights where NAME=\"" + DCUEdit + "\"";
                rdr = cmd.ExecuteReader();
                rdr.Read();

                accessRights.Add(DCUEdit, Convert.ToInt16(rdr[0]));
                rdr.Close();
                cmd.CommandText = "select ID from accessrights where NAME=\"" + DCUView + "\"";
                rdr = cmd.ExecuteReader();
                rdr.Read();

                accessRights.Add(DCUView, Convert.ToInt16(rdr[0]));
                rdr.Close();

                // PASSWORD is compared with the supplied text directly, with no hashing in the
                // query, so a login matches only when the column holds exactly what the user
                // typed.
                cmd.CommandText = "Select ID,ROLEID from user where NAME=@name AND PASSWORD=@password;";
                cmd.Parameters.AddWithValue("@name", Sync5kUser ?? string.Empty);
                cmd.Parameters.AddWithValue("@password", Sync5kPswrd ?? string.Empty);
                rdr = cmd.ExecuteReader();

                int authID;
                if (rdr.Read() == true)
                {
                    authID = Convert.ToInt16(rdr[0]);
                    int roleID = Convert.ToInt16(rdr[1]);
                    rdr.Close();

                    // Same first-match rule as the SQL Server version: the first right with
                    // PERMISSIONID 2 sets the level and the loop stops.
                    foreach (var access in accessRights)
                    {
                        cmd.CommandText = "select PERMISSIONID from roleaccessrights where ACCESSRIGHTID=\"" +
                                            access.Value + "\" AND ROLEID=\"" + roleID + "\"";
                        rdr = cmd.ExecuteReader();
                        rdr.Read();

                        if (Convert.ToInt16(rdr[0]) == 2)
                        {
                            if (access.Key == DCUAdmin)
                            {
                                accessLev = 0;
                                break;
                            }
                            else if (access.Key == DCUEdit)
                            {
                                accessLev = 1;
                                break;
                            }
                            else if (access.Key == DCUView)
                            {
                                accessLev = 2;
                                break;
                            }
                        }
                        rdr.Close();
                    }

                    if (accessLev != -1)
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(Resource.accessdeniedpleaseenterausernamewithprivileges, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show(Resource.accessdeniedpleasechecktheusernameandpassword, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            finally
            {
                // Also closes a reader left open by the break in the loop above.
                if (rdr != null)
                    rdr.Close();

                if (cnn != null)
                    cnn.Close();
            }
        }

        #endregion

        #region Database Audit Trail

        /// <summary>
        /// Exceptions from either audit method, whether from opening the connection, reading the
        /// log or inserting a row, are shown in a message box and not rethrown. Nothing happens
        /// when databaseType is neither 1 nor 2.
        /// </summary>
        public static void connectforDBAuditTrail(string initialTimeStamp)
        {
            try
            {
                if (ApplicationData.databaseType == 1)
                    SQLDBAuditTrail(initialTimeStamp);
                else if (ApplicationData.databaseType == 2)
                    MySQLDBAuditTrail(initialTimeStamp);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Clears the parameters first because one command is reused for every inserted row;
        /// without the clear, the second row would add the same names again. The timestamp comes
        /// from part 0 of the split log line and the details from part 2.
        /// </summary>
        private static void addUserActivityParameters(SqlCommand cmd, string localIP, string[] splitText)
        {
            cmd.Parameters.Clear();
            // Null user ID or server address values are bound as DBNull so the insert stores NULL
            // rather than failing on a null parameter.
            cmd.Parameters.AddWithValue("@userID", (object)ApplicationData.currentUserLicense.userID ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@serverIP", (object)localIP ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@timeStamp", (object)splitText[0] ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@description", "INFO: User " + ApplicationData.currentUserLicense.userName);
            cmd.Parameters.AddWithValue("@details", (object)splitText[2] ?? DBNull.Value);
        }

        /// <summary>
        /// Same bindings as the SQL Server overload, for the MySQL command.
        /// </summary>
        private static void addUserActivityParameters(MySqlCommand cmd, string localIP, string[] splitText)
        {
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@userID", (object)ApplicationData.currentUserLicense.userID ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@serverIP", (object)localIP ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@timeStamp", (object)splitText[0] ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@description", "INFO: User " + ApplicationData.currentUserLicense.userName);
            cmd.Parameters.AddWithValue("@details", (object)splitText[2] ?? DBNull.Value);
        }

        /// <summary>
        /// Copies the lines of the temporary log from the start marker to the stop marker into
        /// useractivity, one row per line. It then moves starttime to stoptime so the next call
        /// begins where this one ended.
        /// </summary>
        public static void SQLDBAuditTrail(string initialTimeStamp)
        {
            // Connection values come from DBValues, so getDataBaseInfo must have filled all four
            // slots.
            SqlConnection cnn = new SqlConnection("Data Source=" + EasyConnect.Properties.Settings.Default.DBValues[0] +
                                               ";Initial Catalog=" + EasyConnect.Properties.Settings.Default.DBValues[1] +
                                               ";User Id=" + EasyConnect.Properties.Settings.Default.DBValues[2] +
                                               ";Password=" + EasyConnect.Properties.Settings.Default.DBValues[3]);
            try
            {
                cnn.Open();

                LogController logController = LogController.Instance();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;

                StreamReader fileReader = null;
                string lineOfText = "";
                string[] splitText;
                // Uses the first address DNS returns for this host, which may be IPv4 or IPv6
                // depending on the order the resolver gives.
                string localIP = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();

                // With no log file nothing is inserted and starttime is left unchanged.
                if (File.Exists(logController.TmpLogFile))
                {
                    fileReader = new StreamReader(logController.TmpLogFile);
                    lineOfText = fileReader.ReadLine();

                    while (lineOfText != null)
                    {
                        // A marker line is any line that contains the starttime text anywhere in
                        // it.
                        if (lineOfText.Contains(ApplicationData.starttime))
                        {
                            // The marker line itself is inserted only when initialTimeStamp equals
                            // starttime. Once a call has moved starttime to stoptime, a caller
                            // passing the earlier stamp skips the marker, which was already copied
                            // as the previous stop line.
                            if (initialTimeStamp == ApplicationData.starttime)
                            {
                                // Lines are split on "::". A line with fewer than three parts
                                // throws in addUserActivityParameters; the exception reaches
                                // connectforDBAuditTrail, rows already inserted stay, and
                                // starttime is not advanced.
                                splitText = lineOfText.Split(new string[] { "::" }, StringSplitOptions.None);
                                cmd.CommandText = "INSERT INTO useractivity" +
                                                    "(USERID,SERVERIP,TIME_STAMP,DESCRIPTION,DETAILS,SOURCE) VALUES(" +
                                                    "@userID,@serverIP,@timeStamp,@description,@details,'Easy Connect')";
                                addUserActivityParameters(cmd, localIP, splitText);
                                cmd.ExecuteNonQuery();
                            }
                            // Inserts each following line, including the one that contains
                            // stoptime, and then stops. Example: lines A (has starttime), B, C
                            // (has stoptime), D, with initialTimeStamp equal to starttime, insert
                            // A, B and C. The outer loop then reads D and copies it only if it
                            // again contains starttime.
                            do
                            {
                                lineOfText = fileReader.ReadLine();
                                // End of file before the stop marker ends the inner loop; the
                                // outer ReadLine then also returns null, so the scan finishes.
                                if (lineOfText == null)
                                    break;
                                splitText = lineOfText.Split(new string[] { "::" }, StringSplitOptions.None);
                                cmd.CommandText = "INSERT INTO useractivity" +
                                                    "(USERID,SERVERIP,TIME_STAMP,DESCRIPTION,DETAILS,SOURCE) VALUES(" +
                                                    "@userID,@serverIP,@timeStamp,@description,@details,'Easy Connect')";
                                addUserActivityParameters(cmd, localIP, splitText);
                                cmd.ExecuteNonQuery();
                            } while (!(lineOfText.Contains(ApplicationData.stoptime)));
                        }
                        lineOfText = fileReader.ReadLine();
                    }
                    fileReader.Close();
                    // Moving the marker lets the next call pick up the lines written after this
                    // stop point.
                    ApplicationData.starttime = ApplicationData.stoptime;
                }
            }
            finally
            {
                if (cnn != null)
                    cnn.Close();
            }
        }

        /// <summary>
        /// MySQL twin of SQLDBAuditTrail with the same marker logic; only the insert statement
        /// differs.
        /// </summary>
        public static void MySQLDBAuditTrail(string initialTimeStamp)
        {
            MySqlConnection cnn = new MySqlConnection("Server = " + EasyConnect.Properties.Settings.Default.DBValues[0] +
                                               "; Database = " + EasyConnect.Properties.Settings.Default.DBValues[1] +
                                               "; Uid = " + EasyConnect.Properties.Settings.Default.DBValues[2] +
                                               "; Pwd = " + EasyConnect.Properties.Settings.Default.DBValues[3]);
            try
            {
                cnn.Open();

                LogController logController = LogController.Instance();

                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cnn;

                StreamReader fileReader = null;
                string lineOfText = "";
                string[] splitText;
                string localIP = Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();

                if (File.Exists(logController.TmpLogFile))
                {
                    fileReader = new StreamReader(logController.TmpLogFile);
                    lineOfText = fileReader.ReadLine();

                    while (lineOfText != null)
                    {
                        if (lineOfText.Contains(ApplicationData.starttime))
                        {
                            if (initialTimeStamp == ApplicationData.starttime)
                            {
                                splitText = lineOfText.Split(new string[] { "::" }, StringSplitOptions.None);
                                // Positional insert: the leading null fills the first column, so
                                // this list relies on the table's column order matching ID, user,
                                // address, time, description, details, source.
                                cmd.CommandText = "INSERT INTO useractivity VALUES(null," +
                                            "@userID,@serverIP,@timeStamp,@description,@details,'EasyConnect')";
                                addUserActivityParameters(cmd, localIP, splitText);
                                cmd.ExecuteNonQuery();
                            }
                            do
                            {
                                lineOfText = fileReader.ReadLine();

                                if (lineOfText == null)
                                    break;

                                splitText = lineOfText.Split(new string[] { "::" }, StringSplitOptions.None);
                                cmd.CommandText = "INSERT INTO useractivity VALUES(null," +
                                                    "@userID,@serverIP,@timeStamp,@description,@details,'EasyConnect')";
                                addUserActivityParameters(cmd, localIP, splitText);
                                cmd.ExecuteNonQuery();
                            } while (!(lineOfText.Contains(ApplicationData.stoptime)));
                        }
                        lineOfText = fileReader.ReadLine();
                    }
                    fileReader.Close();
                    ApplicationData.starttime = ApplicationData.stoptime;
                }
            }
            finally
            {
                if (cnn != null)
                    cnn.Close();
            }
        }

        #endregion

        #region Save config file into DB

        /// <summary>
        /// Exceptions from either save method, such as a missing configuration file or a failed
        /// connection, are shown in a message box and not rethrown.
        /// </summary>
        public static void SaveConfigToDB(string configurationFile, string projectfileName)
        {
            try
            {
                if (ApplicationData.databaseType == 1)
                    SaveConfigtoSQLDB(configurationFile, projectfileName);
                else if (ApplicationData.databaseType == 2)
                    SaveConfigtoMySQLDB(configurationFile, projectfileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Keeps exactly one stored configuration. It creates the table if it is missing, deletes
        /// row 1 and inserts the file bytes and the project name as row 1 again.
        /// </summary>
        public static void SaveConfigtoMySQLDB(string configurationFile, string projectfileName)
        {
            MySqlConnection cnn = new MySqlConnection("Server = " + EasyConnect.Properties.Settings.Default.DBValues[0] +
                                               "; Database = " + EasyConnect.Properties.Settings.Default.DBValues[1] +
                                               "; Uid = " + EasyConnect.Properties.Settings.Default.DBValues[2] +
                                               "; Pwd = " + EasyConnect.Properties.Settings.Default.DBValues[3]);
            MySqlDataReader rdr = null;

            try
            {
                cnn.Open();

                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cnn;

                cmd.CommandText = "CREATE TABLE IF NOT EXISTS `easyconnect_file`" +
                                    "(`ID` INT(10) NOT NULL AUTO_INCREMENT," +
                                    "`FILE` LONGBLOB NULL,`NAME` VARCHAR(50) NULL,PRIMARY KEY (`ID`))";
                cmd.ExecuteNonQuery();

                // The delete and insert are not in one transaction, so a failure between them (for
                // example the file cannot be opened) leaves no row 1, and a later load takes the
                // no-data path.
                cmd.CommandText = "DELETE FROM easyconnect_file WHERE ID = 1";
                cmd.ExecuteNonQuery();

                // FileMode.Open throws if the file does not exist; the whole file is read into
                // memory before it is sent.
                FileStream fs = new FileStream(configurationFile, FileMode.Open);
                byte[] filebytes = new byte[fs.Length];
                fs.Read(filebytes, 0, Convert.ToInt32(fs.Length));
                fs.Close();

                // ID is given explicitly as 1 even though the column auto-increments, so the load
                // methods can always fetch row 1.
                cmd.CommandText = "INSERT INTO easyconnect_file VALUES(1,@file,@filename)";
                cmd.Parameters.Add("@file", MySqlDbType.LongBlob).Value = filebytes;
                cmd.Parameters.Add("@filename", MySqlDbType.String).Value = projectfileName;
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();

                if (cnn != null)
                    cnn.Close();
            }
        }

        /// <summary>
        /// SQL Server twin of SaveConfigtoMySQLDB: the same delete-then-insert of row 1, in a table
        /// with only ID and FILE columns.
        /// </summary>
        public static void SaveConfigtoSQLDB(string configurationFile, string projectfileName)
        {
            SqlConnection cnn = new SqlConnection("Data Source=" + EasyConnect.Properties.Settings.Default.DBValues[0] +
                                               ";Initial Catalog=" + EasyConnect.Properties.Settings.Default.DBValues[1] +
                                               ";User Id=" + EasyConnect.Properties.Settings.Default.DBValues[2] +
                                               ";Password=" + EasyConnect.Properties.Settings.Default.DBValues[3]);

            SqlDataReader rdr = null;

            try
            {
                cnn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;

                // The sys.tables check creates the table only when it is absent. FILE is quoted
                // because it is a reserved word in T-SQL, and ID has no identity, so the explicit
                // 1 below is the key.
                cmd.CommandText = "IF NOT EXISTS (select * from sys.tables where name='easyconnect_file') create table easyconnect_file(" +
                                    "ID INT NOT NULL ,\"FILE\" varbinary(MAX) NULL,PRIMARY KEY (ID))";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "DELETE FROM easyconnect_file WHERE ID = 1";
                cmd.ExecuteNonQuery();

                FileStream fs = new FileStream(configurationFile, FileMode.Open);
                byte[] filebytes = new byte[fs.Length];
                fs.Read(filebytes, 0, Convert.ToInt32(fs.Length));
                fs.Close();

                cmd.CommandText = "INSERT INTO easyconnect_file VALUES(1,@file)";
                // The byte array is bound as VarBinary, matching the varbinary(MAX) column.
                cmd.Parameters.Add("@file", SqlDbType.VarBinary).Value = filebytes;
                cmd.ExecuteNonQuery();

            }
            finally
            {
                if (rdr != null)
                    rdr.Close();

                if (cnn != null)
                    cnn.Close();
            }
        }

        #endregion

        #region Load file (.ecc) from database

        /// <summary>
        /// Fetches the stored configuration into Config.ecc; on success DBloadedFilePath points to
        /// that file, and no stored file sets it to null.
        /// </summary>
        public static void LoadfilefromDB()
        {
            try
            {
                if (ApplicationData.databaseType == 1)
                    LoadfilefromSQLServer();
                else if (ApplicationData.databaseType == 2)
                    LoadfilefromMySQLServer();
            }
            catch (Exception ex)
            {
                // These messages mean no row 1 or, on SQL Server, no table yet, and are treated as
                // nothing stored. Any other error is shown and leaves DBloadedFilePath as it was.
                if (ex.Message.Contains("Invalid attempt to read when no data is present.") ||
                        ex.Message.Contains("Invalid attempt to access a field before calling Read()") ||
                        ex.Message.Contains("Invalid object name 'easyconnect_file'."))
                {
                    ApplicationData.DBloadedFilePath = null;
                }
                else
                    MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads FILE from row 1 and writes it over Config.ecc in the startup folder; the path is
        /// set only after the write succeeds.
        /// </summary>
        public static void LoadfilefromSQLServer()
        {
            SqlConnection cnn = new SqlConnection("Data Source=" + EasyConnect.Properties.Settings.Default.DBValues[0] +
                                               ";Initial Catalog=" + EasyConnect.Properties.Settings.Default.DBValues[1] +
                                               ";User Id=" + EasyConnect.Properties.Settings.Default.DBValues[2] +
                                               ";Password=" + EasyConnect.Properties.Settings.Default.DBValues[3]);

            SqlDataReader rdr = null;

            try
            {
                cnn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;

                cmd.CommandText = "SELECT \"FILE\" FROM easyconnect_file WHERE ID = 1";
                rdr = cmd.ExecuteReader();
                // The result of Read is not checked, so a missing row makes rdr[0] throw the
                // no-data error that LoadfilefromDB treats as nothing stored.
                rdr.Read();

                // A NULL FILE value is DBNull, which cannot be cast to byte[]; the
                // InvalidCastException is shown as an error by LoadfilefromDB.
                byte[] filebytes = (byte[])rdr[0];
                File.WriteAllBytes(Application.StartupPath + "\\Config.ecc", filebytes);
                ApplicationData.DBloadedFilePath = Application.StartupPath + "\\Config.ecc";
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();

                if (cnn != null)
                    cnn.Close();
            }
        }

        /// <summary>
        /// MySQL twin of LoadfilefromSQLServer; FILE is not quoted here, and the same unchecked
        /// Read leads to the no-data error when row 1 is missing.
        /// </summary>
        public static void LoadfilefromMySQLServer()
        {
            MySqlConnection cnn = new MySqlConnection("Server = " + EasyConnect.Properties.Settings.Default.DBValues[0] +
                                               "; Database = " + EasyConnect.Properties.Settings.Default.DBValues[1] +
                                               "; Uid = " + EasyConnect.Properties.Settings.Default.DBValues[2] +
                                               "; Pwd = " + EasyConnect.Properties.Settings.Default.DBValues[3]);
            MySqlDataReader rdr = null;

            try
            {
                cnn.Open();

                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = cnn;

                cmd.CommandText = "SELECT FILE FROM easyconnect_file WHERE ID = 1";
                rdr = cmd.ExecuteReader();
                rdr.Read();

                byte[] filebytes = (byte[])rdr[0];
                File.WriteAllBytes(Application.StartupPath + "\\Config.ecc", filebytes);
                // Set only after the bytes were written, so a failed write leaves the previous
                // path in place.
                ApplicationData.DBloadedFilePath = Application.StartupPath + "\\Config.ecc";
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();

                if (cnn != null)
                    cnn.Close();
            }
        }
        #endregion
    }
}
