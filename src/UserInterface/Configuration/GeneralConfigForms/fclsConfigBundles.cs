using System.Collections.Generic;
using EasyConnect.Configuration;

namespace EasyConnect.UserInterface.Configuration.GeneralConfigForms
{
    /// <summary>
    /// Lists the configuration bundles uploaded for the device (id, date, file name, serial
    /// number, user); on OK the main window gets the id of the bundle chosen.
    /// </summary>
    public class fclsConfigBundles : fclsCloudFileList
    {
        public fclsConfigBundles(List<string[]> bundles, fclsConfigurator configurator)
            : base(bundles, "Configuration Bundles", "Apply",
                new[] { "Id", "Date", "File Name", "Serial Number", "User" }, new[] { 60, 150, 180, 110, 100 },
                configurator.setConfBundleID)
        {
        }
    }
}
