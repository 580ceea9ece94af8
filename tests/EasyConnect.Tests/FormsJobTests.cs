/*
 * Runs the sign-in, licence import, user and role management and audit query forms against the
 * program's static ApplicationData and UserManagementContoller. Controls are reached by field name
 * and handlers called by name, as in the dialog tests. FormsCollection defines the Forms
 * collection, with parallel runs turned off, that every forms test class joins. This
 * CloseMessageBoxes records each box's caption rather than its text, and it is internal so other
 * test classes can use it. Added users are deleted afterwards, and temporary licence folders and
 * databases are removed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration;
using EasyConnect.UserInterface.LicenseModule;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.DBMgmt;
using EasyConnect.UserManagement.Entity;
using EasyConnect.UserManagement.View;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>
    /// The forms tests run alone: Mono's Windows Forms is not safe to start from several test
    /// threads at once.
    /// </summary>
    [CollectionDefinition("Forms", DisableParallelization = true)]
    public class FormsCollection
    {
    }

    /// <summary>
    /// The sign-in, user and role management and audit query forms, run through the project's
    /// own controller and database as the program joins them.
    /// </summary>
    [Collection("Forms")]
    public class FormsJobTests
    {
        /// <summary>
        /// Throws NullReferenceException when no field of that name exists.
        /// </summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Null sender and empty event args; handler exceptions arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action, closing each message box it opens; returns their captions.
        /// </summary>
        internal static List<string> CloseMessageBoxes(Action action)
        {
            List<string> captions = new List<string>();
            // Ticks on the message loop of whichever modal box is open, closing it about 100 ms
            // after it appears.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // The caption, which tests compare as whole strings such as License Not
                        // Installed.
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        [Fact]
        public void ProductLicenceThatDoesNotVerifyIsRefusedAndNotStored()
        {
            ApplicationData.usrMgmtController = new UserManagementContoller();
            string dir = Path.Combine(Path.GetTempPath(), "FormsLicence" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Builds a licence package that was never issued at the given path, which the test
                // expects to fail verification.
                string zip = DataUsersTests.UnissuedLicencePackage(Path.Combine(dir, "licence.zip"));
                using (fclsImportLicense import = new fclsImportLicense(InstallLicenseType.ProductLicense, LicenseType.Install))
                {
                    Field<TextBox>(import, "txtFile").Text = zip;
                    // This Click returns the messages shown while the handler runs, which the
                    // assertion below reads.
                    List<string> shown = CommunicationForms.Click(import, "btnOk_Click");

                    Assert.Contains("The license file is not valid.", Assert.Single(shown));
                    Assert.NotEqual(DialogResult.OK, import.DialogResult);
                }
                // No product licence is reported afterwards, so the refused file was not stored.
                Assert.False(UserManagementContoller.hasProductLicense());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SignInTakesTheDefaultAdministrator()
        {
            // Advanced mode is turned off before the controller and form are built, so an earlier
            // test cannot leave it on.
            ApplicationData.isAdvancedMode = false;
            ApplicationData.usrMgmtController = new UserManagementContoller();
            using (fclsLicenseMgmt signIn = new fclsLicenseMgmt(ApplicationData.usrMgmtController))
            {
                Field<TextBox>(signIn, "txtBxUserName").Text = "Admin";
                Field<TextBox>(signIn, "txtBxPassword").Text = "Admin";
                // Default credentials; no box is expected, so none is closed here.
                Click(signIn, "btnLogin_Click");

                Assert.Equal(DialogResult.OK, signIn.DialogResult);
                Assert.Equal("Admin", ApplicationData.loggedInUser);
            }
        }

        [Fact]
        public void SignInLicenceButtonsLeaveSignInClosedWhileNoLicenceVerifies()
        {
            ApplicationData.usrMgmtController = new UserManagementContoller();
            using (fclsLicenseMgmt signIn = new fclsLicenseMgmt(ApplicationData.usrMgmtController))
            {
                // Each import dialog is closed unanswered, as a user without a licence must.
                List<string> shown = CloseMessageBoxes(() =>
                {
                    // Each click opens an import dialog, which is modal, so the timer closes it
                    // unanswered along with any box that follows.
                    Click(signIn, "btnProductLic_Click");
                    Click(signIn, "btnUserLic_Click");
                });

                // At least one closed box had this caption.
                Assert.Contains("License Not Installed", shown);
                // While no licence verifies, the login button, user name box and user licence
                // button all stay disabled.
                Assert.False(Field<Button>(signIn, "btnLogin").Enabled);
                Assert.False(Field<TextBox>(signIn, "txtBxUserName").Enabled);
                Assert.False(Field<Button>(signIn, "btnUserLic").Enabled);
            }
        }

        [Fact]
        public void AddedUserIsStoredListedAndSignsIn()
        {
            ApplicationData.usrMgmtController = new UserManagementContoller();
            // A ten-character random suffix keeps the user name unique across runs.
            string name = "op" + Guid.NewGuid().ToString("N").Substring(0, 10);
            using (fclsUserManagementForm management = new fclsUserManagementForm())
            {
                // The management form's own user editor, so saving through it updates this form's
                // user tree.
                UserMgmtFrm userForm = management.userMgmtForm;
                Field<TextBox>(userForm, "txtBxUser").Text = name;
                Field<TextBox>(userForm, "txtBxPswrd").Text = "Op1pass";
                Field<TextBox>(userForm, "txtBxCnfrmPswrd").Text = "Op1pass";
                // Index 0 picks the first listed role.
                Field<ComboBox>(userForm, "cmbBxRoles").SelectedIndex = 0;
                Field<TextBox>(userForm, "txtBoxDesc").Text = "Shift operator";
                Click(userForm, "btnSave_Click");

                // Single throws if the save stored no user of this name, or more than one.
                UserClass user = UserManagementContoller.userCollectionList.Values.Single(u => u.UserName == name);
                try
                {
                    TreeView users = Field<TreeView>(management, "treeViewUser");
                    Assert.Contains(users.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == name);
                    // A separate controller signs in with the new password, showing the password
                    // was stored with the user.
                    Assert.True(new UserManagementContoller().userLogIn(name, "Op1pass"));
                }
                finally
                {
                    // Deletes the user even after a failed assertion.
                    UserMgmtDBController.deleteObject(user);
                }
            }
        }

        [Fact]
        public void DeleteOnTheTopNodesOfTheUserAndRoleListsRemovesNothing()
        {
            ApplicationData.usrMgmtController = new UserManagementContoller();
            // Counts are taken before the deletes and compared after them.
            int users = UserManagementContoller.userCollectionList.Count;
            int roles = UserManagementContoller.roleCollectionList.Count;
            using (fclsUserManagementForm management = new fclsUserManagementForm())
            {
                // Both lists open with their top node selected.
                List<string> shown = CloseMessageBoxes(() =>
                {
                    Click(management, "conMenuDeleteUser_Click");
                    Click(management, "conMenuDeleteRole_Click");
                });

                // No box at all: deleting on a top node neither asks nor reports anything.
                Assert.Empty(shown);
                Assert.Equal(users, UserManagementContoller.userCollectionList.Count);
                Assert.Equal(roles, UserManagementContoller.roleCollectionList.Count);
            }
        }

        [Fact]
        public void AdvancedQueryShowsTheAuditRowsOfOneUser()
        {
            string db = Path.Combine(Path.GetTempPath(), "FormsAudit" + Guid.NewGuid().ToString("N") + ".db");
            string connString = "Data Source=" + db + ";Version=3;";
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(connString))
                {
                    con.Open();
                    // Three rows follow: rows 1 and 3 belong to Admin and row 2 to op1.
                    new SQLiteCommand("create table log (SLNO INTEGER PRIMARY KEY, TIMESTAMP VARCHAR(20), USERNAME VARCHAR(10), ACTION VARCHAR(200), USERID INTEGER, LOGTYPE INTEGER)", con).ExecuteNonQuery();
                    new SQLiteCommand("insert into log values (1, '2026-12-13 10:00:00', 'Admin', 'Signed in', 1, 0)", con).ExecuteNonQuery();
                    new SQLiteCommand("insert into log values (2, '2026-12-13 10:05:00', 'op1', 'Signed in', 2, 0)", con).ExecuteNonQuery();
                    new SQLiteCommand("insert into log values (3, '2026-12-13 10:09:00', 'Admin', 'Saved', 1, 0)", con).ExecuteNonQuery();
                }
                using (Form host = new Form())
                {
                    DataGridView grid = new DataGridView();
                    host.Controls.Add(grid);
                    // The query form gets the grid to fill, the file path and the connection
                    // string; it is never shown.
                    fclsAdvancedQuery query = new fclsAdvancedQuery(grid, db, connString);
                    Field<TextBox>(query, "txtBoxUserName").Text = "Admin";
                    // Runs the query with the typed user name.
                    Click(query, "button1_Click");

                    DataTable rows = (DataTable)grid.DataSource;
                    // Two of the three rows match Admin; the cast throws if the grid's DataSource
                    // is not a DataTable.
                    Assert.Equal(2, rows.Rows.Count);
                    Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal("Admin", r["USERNAME"]));
                }
            }
            finally
            {
                // Releases pooled handles so File.Delete can remove the file.
                SQLiteConnection.ClearAllPools();
                File.Delete(db);
            }
        }
    }
}
