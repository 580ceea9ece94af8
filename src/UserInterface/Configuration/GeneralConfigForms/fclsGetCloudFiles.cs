using System.Collections.Generic;
using EasyConnect.Configuration;

namespace EasyConnect.UserInterface.Configuration.GeneralConfigForms
{
    /// <summary>
    /// Lists the configuration files of the user's cloud repository (id, name, upload time,
    /// version, description); on OK the main window gets the id of the file chosen.
    /// </summary>
    public class fclsGetCloudFiles : fclsCloudFileList
    {
        public fclsGetCloudFiles(List<string[]> fileDetails, fclsConfigurator configurator)
            : base(fileDetails, "Cloud Repository", "Open",
                new[] { "Id", "File Name", "Uploaded", "Version", "Description" }, new[] { 60, 180, 150, 80, 160 },
                configurator.setCloudFileID)
        {
        }
    }
}
