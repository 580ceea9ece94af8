/*
 * Drives the smaller dialogs directly, without a user: Field reads a control by its field name
 * through reflection, Click calls a named event handler as the button would, and CloseMessageBoxes
 * dismisses every modal box the handler opens and records its text. Each test first sets the
 * shared state the dialog reads, such as ApplicationData's controller and licence, a temporary
 * SQLite file, a local gateway stub or the startup file. It then fills text boxes, clicks, and
 * checks the DialogResult, the boxes shown and what was stored. Tests that touch files put them
 * back or delete them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EasyConnect.Communication.DCCP;
using EasyConnect.GlobalData;
using EasyConnect.LicenseMangmnt;
using EasyConnect.User_Interface.GeneralForms;
using EasyConnect.UserInterface.GeneralForms;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;
using EasyConnect.UserInterface.LicenseModule;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.DBMgmt;
using EasyConnect.UserManagement.Entity;
using EasyConnect.UserManagement.View;
using Stubs.Device;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The smaller dialogs: change password, add event state, HSB authentication.
    /// </summary>
    [Collection("Forms")]
    public class FormsDialogJobTests
    {
        /// <summary>
        /// Looks up an instance field of any visibility on the runtime type and casts it to T; a
        /// misspelt name makes GetField return null, so the call throws NullReferenceException
        /// instead of returning a default.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Passes a null sender and EventArgs.Empty, so only handlers that ignore their sender can
        /// be driven this way; an exception inside the handler reaches the test wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action, closing each message box it opens; returns their texts.
        /// </summary>
        private static List<string> CloseMessageBoxes(Action action)
        {
            // Texts are added in the order the boxes are closed, which is the order the handler
            // opened them.
            List<string> texts = new List<string>();
            // The Forms Timer ticks on this thread's message loop, which a modal box keeps pumping
            // while it waits, so the tick can close the very box the action is blocked on; each
            // box stays open about 100 ms.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // ToList copies the list before any Close, because closing changes
                    // Application.OpenForms during the loop; the Modal filter spares the dialog
                    // under test, which was never shown modally.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Mono's message box draws its text and keeps it in a field of its own.
                        texts.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                            .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                        // Closing ends the box's modal loop, so the handler resumes after its
                        // MessageBox.Show call.
                        box.Close();
                    }
                };
                timer.Start();
                // The action runs synchronously; the timer is disposed when it returns, so a box
                // opened after that is not closed.
                action();
            }
            return texts;
        }

        [Fact]
        public void ChangePasswordIsRefusedWhileTheUserLicenceDoesNotVerify()
        {
            // A fresh controller, so the dialog does not work against a user store left behind by
            // an earlier test.
            ApplicationData.usrMgmtController = new UserManagementContoller();
            // A licence built in place rather than read from an issued file, so it does not
            // verify; its password field starts as the old password typed below.
            ApplicationData.currentUserLicense = new UserLicense("Admin", "Admin", null, 1);
            using (fclsUserChangePaswd change = new fclsUserChangePaswd())
            {
                Field<TextBox>(change, "txtOldPaswd").Text = "Admin";
                Field<TextBox>(change, "txtBxPswrd").Text = "N3wpass";
                Field<TextBox>(change, "txtBxCnfrmPswrd").Text = "N3wpass";
                // Old password and both new entries agree, so the only expected message is the
                // licence refusal.
                List<string> shown = CloseMessageBoxes(() => Click(change, "btnChangePasswd_Click"));

                Assert.Single(shown);
                Assert.Contains("Current License cannot validate", shown[0]);
                // The licence's password is unchanged, showing the refusal comes before anything
                // is written.
                Assert.Equal("Admin", ApplicationData.currentUserLicense.passWrd);
            }
        }

        [Fact]
        public void AddedEventStateIsStoredAndAListedOneIsRefused()
        {
            // A unique temp file per run, so runs never share a database.
            string db = Path.Combine(Path.GetTempPath(), "FormsEventState" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                using (SQLiteConnection con = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
                {
                    con.Open();
                    // One column, EventState, as primary key, so a stored state can appear only
                    // once.
                    new SQLiteCommand("create table EventStates (EventState VARCHAR(50) PRIMARY KEY)", con).ExecuteNonQuery();
                    // The connection is handed to the dialog closed; the row read back below shows
                    // it still stores through it.
                    con.Close();

                    using (fclsAddEventState add = new fclsAddEventState(new[] { "Open" }, con, "Event State"))
                    {
                        Field<TextBox>(add, "txtState").Text = "Open";
                        // Open is already in the list given to the dialog, so adding it shows
                        // exactly one box and does not set OK.
                        Assert.Single(CloseMessageBoxes(() => Click(add, "btnAdd_Click")));
                        Assert.NotEqual(DialogResult.OK, add.DialogResult);

                        Field<TextBox>(add, "txtState").Text = "Tripped";
                        // No CloseMessageBoxes here: a new state must be accepted without any box,
                        // or the test would block.
                        Click(add, "btnAdd_Click");
                        Assert.Equal(DialogResult.OK, add.DialogResult);
                    }

                    // Open throws on an already open connection, so this also requires the dialog
                    // to have left it closed.
                    con.Open();
                    using (SQLiteDataReader rows = new SQLiteCommand("select EventState from EventStates", con).ExecuteReader())
                    {
                        List<string> states = new List<string>();
                        while (rows.Read())
                            states.Add(rows.GetString(0));
                        // Only the accepted state is in the table; the refused duplicate never
                        // reached it.
                        Assert.Equal(new[] { "Tripped" }, states);
                    }
                }
            }
            finally
            {
                // Releases pooled handles on the file; otherwise File.Delete can fail while a
                // pooled connection holds it open.
                SQLiteConnection.ClearAllPools();
                File.Delete(db);
            }
        }

        [Fact]
        public void EventStateThatCannotBeStoredIsReportedAndTheDialogStaysOpen()
        {
            // No table is created here, so storing any state into this file fails.
            string db = Path.Combine(Path.GetTempPath(), "FormsEventState" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                using (SQLiteConnection con = new SQLiteConnection("Data Source=" + db + ";Version=3;"))
                using (fclsAddEventState add = new fclsAddEventState(new[] { "Open" }, con, "Event State"))
                {
                    Field<TextBox>(add, "txtState").Text = "Tripped";
                    // The store failure is reported in exactly one box, and DialogResult is not
                    // OK, so the dialog stays open for another try.
                    Assert.Single(CloseMessageBoxes(() => Click(add, "btnAdd_Click")));
                    Assert.NotEqual(DialogResult.OK, add.DialogResult);
                }
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                File.Delete(db);
            }
        }

        [Fact]
        public void HsbAuthenticationSignsInWithTheDevicesCredentialsAndLogsARefusal()
        {
            // A local gateway stub on the loopback address; its credentials are set after Start
            // and before any connection, and it is disposed when both rounds end.
            using (GatewayDevice device = new GatewayDevice("127.0.0.1", 2500, 2501, 15683, 14712))
            {
                device.Start();
                device.UserName = "admin";
                device.Password = "secret";
                DCCPCommnController ctrl = new DCCPCommnController();
                // Two rounds on one controller, a wrong password first and then the device's own,
                // each on a fresh connection.
                foreach (string password in new[] { "guess", "secret" })
                {
                    ConnectionSettings main = new ConnectionSettings("127.0.0.1", true, true, true, ConverterList.SYNC211);
                    ctrl.Connect(main);
                    List<HSBDownloadLog> log = new List<HSBDownloadLog>();
                    // The same params object, carrying the log list, is passed twice to the
                    // dialog; a refusal shows up as an entry in this list.
                    DownloadParams mainParams = new DownloadParams(null, null, null, default(UpdatePacakgeInfo), log);
                    try
                    {
                        using (fclsHsbAuthenticate auth = new fclsHsbAuthenticate(true, main, mainParams, false, null, mainParams))
                        {
                            Field<TextBox>(auth, "txtBxUserName1").Text = "admin";
                            Field<TextBox>(auth, "txtBxPassword1").Text = password;
                            Click(auth, "btnOK_Click");

                            // The dialog closes with OK whether or not sign-in succeeds; the
                            // outcome shows only in main.username and the log.
                            Assert.Equal(DialogResult.OK, auth.DialogResult);
                            bool signedIn = password == "secret";
                            // An empty username counts as null, so a refused round passes whether
                            // the name was left empty or null.
                            Assert.Equal(signedIn ? "admin" : null, string.IsNullOrEmpty(main.username) ? null : main.username);
                            // A refusal adds exactly one log entry; a successful sign-in adds
                            // none.
                            Assert.Equal(signedIn ? 0 : 1, log.Count);
                        }
                    }
                    finally
                    {
                        // Disconnects even after a failed assertion, so the next round does not
                        // start with the previous connection still open.
                        ctrl.DisConnect(main);
                    }
                }
            }
        }

        [Fact]
        public void StartupPropertiesShowTheSavedChoicesAndApplyAsksBeforeClosing()
        {
            // The dialog reads appInit.bin as its Apply writes it and as Program.Main reads it.
            string file = Path.Combine(ApplicationData.DB_PATH(), "appInit.bin");
            // Keeps the file's exact bytes, or null if it does not exist, so the finally block can
            // restore what was there.
            byte[] saved = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                // One choice per line, written as name, hyphen, value.
                File.WriteAllLines(file, new[] { "Language-Spanish", "Mode-Advanced", "ConnectDevice-Cloud" });
                using (fclsStartupProperties properties = new fclsStartupProperties())
                {
                    Assert.True(Field<RadioButton>(properties, "rBtnAdvanced").Checked);
                    Assert.True(Field<GroupBox>(properties, "grpBoxConnect").Enabled);
                    Assert.True(Field<RadioButton>(properties, "rBtnCloudDev").Checked);
                    Assert.True(Field<RadioButton>(properties, "rBtnSpanish").Checked);

                    // Apply ends the program once confirmed; closing its question keeps the file.
                    Field<RadioButton>(properties, "rBtnEng").Checked = true;
                    // English is picked and Apply asks one question; the timer closes it
                    // unanswered, so the program is not ended.
                    Assert.Single(CloseMessageBoxes(() => Click(properties, "btnApply_Click")));
                    // The lines are unchanged, so Apply writes nothing until its question is
                    // confirmed.
                    Assert.Equal(new[] { "Language-Spanish", "Mode-Advanced", "ConnectDevice-Cloud" }, File.ReadAllLines(file));
                }
            }
            finally
            {
                // Deletes the file if the test created it, otherwise writes back the saved bytes.
                if (saved == null)
                    File.Delete(file);
                else
                    File.WriteAllBytes(file, saved);
            }
        }

        [Fact]
        public void AddedRoleIsStoredWithItsCheckedFeatureAndListed()
        {
            ApplicationData.usrMgmtController = new UserManagementContoller();
            // An eight-character random suffix makes the name unique, so the Single lookup below
            // finds only this role.
            string name = "role" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (fclsUserManagementForm management = new fclsUserManagementForm())
            {
                // The role form, as selecting the role list's top node opens it.
                RoleMgmtFrm roleForm = new RoleMgmtFrm(ApplicationData.usrMgmtController, management);
                Field<TextBox>(roleForm, "txtBoxRoleName").Text = name;
                Field<TextBox>(roleForm, "txtBoxDesc").Text = "Shift lead";
                CheckedListBox features = Field<CheckedListBox>(roleForm, "featuresListChkList");
                // Checks only the first feature, so exactly one feature of the saved role should
                // be enabled.
                features.SetItemChecked(0, true);
                Click(roleForm, "btnSave_Click");

                // The new controller is discarded; the test relies on constructing it to refresh
                // the static roleCollectionList read on the next line.
                new UserManagementContoller();
                // Single throws if the save stored no role of this name, or more than one.
                RoleClass role = UserManagementContoller.roleCollectionList.Values.Single(r => r.RoleName == name);
                try
                {
                    Assert.Single(role.featureStatusCollection.Values, f => f.FeatureEnable);
                    TreeView roles = Field<TreeView>(management, "treeViewRoles");
                    // Nodes[0] is the role list's top node, and the roles are its children.
                    Assert.Contains(roles.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == name);
                }
                finally
                {
                    // Removes the role from the database even after a failed assertion, so runs do
                    // not accumulate roles.
                    UserMgmtDBController.deleteObject(role);
                }
            }
        }
    }
}
