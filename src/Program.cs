using System;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.LicenseModule;
using EasyConnect.UserManagement.Controller;

namespace EasyConnect
{
    static class Program
    {
        /// <summary>
        /// The start: the sign-in form with the user management controller, and on OK the
        /// configuration controller, which runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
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
            using (fclsLicenseMgmt signIn = new fclsLicenseMgmt(ApplicationData.usrMgmtController))
            {
                if (signIn.ShowDialog() != DialogResult.OK)
                    return;
            }
            ConfigurationController.Instance();
        }
    }
}
