using System;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.DBManagement.DBMgmt;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.LicenseModule;
using EasyConnect.UserManagement.Controller;

namespace EasyConnect
{
    static class Program
    {
        /// <summary>
        /// The start: the sign-in form with the user management controller, and on OK the
        /// configuration controller, which runs the main window. Started from Sync5000 as
        /// "EasyConnect.exe mdas.prop user password", the Sync5000 database named in the mdas.prop
        /// file signs the user in instead and gives the stored project, which Save writes back.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The device catalogue and its series lists, read by the model menus and fclsModels.
            ApplicationData.fillDeviceDictionaries();
            ApplicationData.fillSyncOtherList();
            // The start-up properties (appInit.bin) saved by fclsStartupProperties take effect here.
            ApplicationData.isAdvancedMode = EasyMode.getSelectedMode() == "Advanced";
            ApplicationData.devCloudConnect = DevConnect.getDevConnectMode() == "Cloud";
            ApplicationData.usrMgmtController = new UserManagementContoller();
            EasyConnect.Properties.Settings.Default.IsConndFrmSync5k = false;
            if (args.Length == 3)
            {
                ApplicationData.Sync5kmdasFile = args[0];
                int dbInfo = DBMgmtController.getDataBaseInfo();
                if (dbInfo == 2)
                    return;
                if (dbInfo == 1)
                {
                    if (DBMgmtController.connecttoDBLogin(args[1], args[2]))
                    {
                        ApplicationData.loggedInUser = args[1];
                        DBMgmtController.LoadfilefromDB();
                        ConfigurationController.Instance();
                        return;
                    }
                    // A refused user ends the start; a database that cannot be reached has asked
                    // whether to run standalone and cleared the setting.
                    if (EasyConnect.Properties.Settings.Default.IsConndFrmSync5k)
                        return;
                }
            }
            using (fclsLicenseMgmt signIn = new fclsLicenseMgmt(ApplicationData.usrMgmtController))
            {
                if (signIn.ShowDialog() != DialogResult.OK)
                    return;
            }
            ConfigurationController.Instance();
        }
    }
}
