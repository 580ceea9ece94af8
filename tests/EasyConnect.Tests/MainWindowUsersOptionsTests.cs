using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.LicenseModule;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.DBMgmt;
using EasyConnect.UserManagement.Entity;
using EasyConnect.UserManagement.View;
using Xunit;

namespace EasyConnect.Tests
{
    /// <summary>User management, the cloud settings of the Preferences menu and the Add Dialin menu item.</summary>
    public partial class MainWindowHost
    {
        /// <summary>
        /// User Management/Manage Users: in the user form shown in the dialog, a new user is added
        /// once with a confirmation that does not match, then with the matching one. The result:
        /// whether the dialog lists the user, whether it signs in, the messages closed on the way.
        /// </summary>
        public string[] ManageUsers()
        {
            return Run(() =>
            {
                string name = "op" + Guid.NewGuid().ToString("N").Substring(0, 8);
                string[] confirmations = { "Op1pasX", "Op1pass" };
                int tries = 0;
                string listed = "not listed";
                return Answered(f =>
                {
                    if (!(f is fclsUserManagementForm))
                        return false;
                    fclsUserManagementForm management = (fclsUserManagementForm)f;
                    if (tries == confirmations.Length)
                    {
                        if (((TreeView)management.Controls.Find("treeViewUser", true)[0]).Nodes[0].Nodes.Cast<TreeNode>().Any(n => n.Text == name))
                            listed = "listed";
                        f.Close();
                        return true;
                    }
                    UserMgmtFrm userForm = management.userMgmtForm;
                    userForm.Controls.Find("txtBxUser", true)[0].Text = name;
                    userForm.Controls.Find("txtBxPswrd", true)[0].Text = "Op1pass";
                    userForm.Controls.Find("txtBxCnfrmPswrd", true)[0].Text = confirmations[tries++];
                    userForm.Controls.Find("txtBoxDesc", true)[0].Text = "Shift operator";
                    ((ComboBox)userForm.Controls.Find("cmbBxRoles", true)[0]).SelectedIndex = 0;
                    Press((Button)userForm.Controls.Find("btnSave", true)[0]);
                    return true;
                }, () =>
                {
                    Call("toolManageUsers_Click", null, EventArgs.Empty);
                    UserClass user = UserManagementContoller.userCollectionList.Values.FirstOrDefault(u => u.UserName == name);
                    string signsIn = new UserManagementContoller().userLogIn(name, "Op1pass") ? "signs in" : "refused";
                    if (user != null)
                        UserMgmtDBController.deleteObject(user);
                    return new[] { listed, signsIn };
                });
            });
        }

        /// <summary>
        /// The user form built while no roles exist, then a role there again and the form
        /// refreshed as the user list's top node does. The result: the roles it lists, the
        /// messages closed on the way.
        /// </summary>
        public string[] UserFormBuiltWithoutRoles()
        {
            return Run(() =>
            {
                RoleClass[] roles = UserManagementContoller.roleCollectionList.Values.ToArray();
                return Answered(f => false, () =>
                {
                    UserManagementContoller.roleCollectionList.Clear();
                    try
                    {
                        using (UserMgmtFrm form = new UserMgmtFrm(ApplicationData.usrMgmtController, null))
                        {
                            UserManagementContoller.roleCollectionList.Add(roles[0].RoleID, roles[0]);
                            form.updateForm();
                            return new[] { string.Join(",", ((ComboBox)form.Controls.Find("cmbBxRoles", true)[0]).Items.Cast<string>()) };
                        }
                    }
                    finally
                    {
                        foreach (RoleClass role in roles)
                            UserManagementContoller.roleCollectionList[role.RoleID] = role;
                    }
                });
            });
        }

        /// <summary>
        /// Preferences/Cloud Settings with a SYNC2111-M2's events page built: address 127.0.0.9
        /// and port 4712 with OK. The result: the cloud address and port on the events page.
        /// </summary>
        public string[] CloudSettingsOnTheEventsPage()
        {
            return Run(() =>
            {
                EasyConnect.Properties.Settings settings = EasyConnect.Properties.Settings.Default;
                string oldAddress = settings.CloudAddress, oldPort = settings.CloudPortNumber;
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC2111M2);
                string events = device.GetChild(ElementType.EventsAndAlarms).Elementkey;
                cc.GetSelectedForm(ElementType.EventsAndAlarms, events);
                return Answered(f =>
                {
                    if (!(f is fclsCloudSettings))
                        return false;
                    Func<string, Control> field = name => (Control)typeof(fclsCloudSettings).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    field("txtAddress").Text = "127.0.0.9";
                    field("txtPort").Text = "4712";
                    Press((Button)field("btnOK"));
                    return true;
                }, () =>
                {
                    Call("toolCloudSettings_Click", null, EventArgs.Empty);
                    DataGridView grid = (DataGridView)cc.GetSelectedForm(ElementType.EventsAndAlarms, events).Controls.Find("dgvSettings", true)[0];
                    string[] shown = grid.Rows.Cast<DataGridViewRow>().Where(r => r.Tag is Parameter && (((Parameter)r.Tag).Key == "CLOUDADDRESS" || ((Parameter)r.Tag).Key == "CLOUDPORT"))
                        .Select(r => Convert.ToString(r.Cells[dgvParamFns.colParamValue].Value)).ToArray();
                    settings.CloudAddress = oldAddress;
                    settings.CloudPortNumber = oldPort;
                    settings.Save();
                    cc.DeleteElement(device.Elementkey);
                    return shown;
                });
            });
        }

        /// <summary>
        /// Add Dialin from the context menu of a SYNC211's settings node. The result: the item's
        /// state before, the node added, the item's state after.
        /// </summary>
        public string[] AddDialin()
        {
            return Run(() =>
            {
                ConfigurationController cc = ConfigurationController.Instance();
                GenericObject device = AddDevice(ConverterList.SYNC211);
                TreeNode settingsNode = Node(device.GetChild(ElementType.Settings).Elementkey);
                Func<string> item = () =>
                {
                    ToolStripItem dialin = fclsConfigurator.Instance().getContextMenu(settingsNode).Items.Find("conMnuStrAddDialin", false)[0];
                    return (dialin.Available ? "shown" : "hidden") + (dialin.Enabled ? " enabled" : " disabled");
                };
                string before = item();
                Click("conMnuStrAddDialin_Click", settingsNode);
                string added = Convert.ToString(KeyGenerator.GetElementType(Tree.SelectedNode.Name));
                string[] result = { before, added, item() };
                cc.DeleteElement(device.Elementkey);
                return result;
            });
        }
    }

    public class MainWindowUsersOptionsTests : IClassFixture<MainWindowFixture>
    {
        private readonly MainWindowHost window;

        public MainWindowUsersOptionsTests(MainWindowFixture fixture)
        {
            window = fixture.Host;
        }

        [Fact]
        public void UserAddedInManageUsersIsListedAndSignsIn()
        {
            Assert.Equal(new[] { "listed", "signs in", "Confirm password does not match the password." }, window.ManageUsers());
        }

        [Fact]
        public void UserFormBuiltWithoutRolesListsARoleAddedLater()
        {
            string role = window.RunJob(() => UserManagementContoller.roleCollectionList.Values.First().RoleName);
            Assert.Equal(new[] { role, "Please add a role before adding users." }, window.UserFormBuiltWithoutRoles());
        }

        [Fact]
        public void CloudAddressSetInPreferencesShowsOnTheEventsPage()
        {
            Assert.Equal(new[] { "127.0.0.9", "4712", "" }, window.CloudSettingsOnTheEventsPage());
        }

        [Fact]
        public void AddDialinOfTheSettingsMenuAddsADialinNode()
        {
            Assert.Equal(new[] { "shown enabled", "DialinOption", "shown disabled" }, window.AddDialin());
        }

        /// <summary>
        /// Tools/Options saves a DCCP frame time-out of 90 in one run of the program, and the
        /// options of the next run show it; that run then goes back to the default settings.
        /// </summary>
        [Fact]
        public void OptionSavedIsKeptAfterARestart()
        {
            InANewRun(SaveFrameTimeOut);
            Assert.Equal("90", InANewRun(ShowFrameTimeOutAndReset));
        }

        /// <summary>
        /// Starts the program from its file in a domain of its own, leaves its sign-in unanswered
        /// (so the settings are the program's, read from its configuration file) and runs the step.
        /// </summary>
        private static string InANewRun(CrossAppDomainDelegate step)
        {
            string program = typeof(fclsOptions).Assembly.Location;
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Path.GetDirectoryName(program);
            setup.ConfigurationFile = program + ".config";
            AppDomain run = AppDomain.CreateDomain("EasyConnect", null, setup);
            try
            {
                run.DoCallBack(CloseTheSignIn);
                run.ExecuteAssembly(program);
                run.DoCallBack(step);
                return (string)run.GetData("shown");
            }
            finally
            {
                AppDomain.Unload(run);
            }
        }

        private static void CloseTheSignIn()
        {
            Application.Idle += (s, e) =>
            {
                foreach (Form signIn in Application.OpenForms.OfType<fclsLicenseMgmt>().ToList())
                    signIn.Close();
            };
        }

        private static void SaveFrameTimeOut()
        {
            using (fclsOptions options = new fclsOptions())
            {
                options.Controls.Find("cmbRcvAckTimeOut", true)[0].Text = "120";
                options.Controls.Find("DccpFrmTimeOuttxtbx", true)[0].Text = "90";
                typeof(fclsOptions).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(options, new object[] { null, EventArgs.Empty });
            }
        }

        private static void ShowFrameTimeOutAndReset()
        {
            using (fclsOptions options = new fclsOptions())
                AppDomain.CurrentDomain.SetData("shown", options.Controls.Find("DccpFrmTimeOuttxtbx", true)[0].Text);
            EasyConnect.Properties.Settings.Default.Reset();
        }
    }
}
