using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace EasyConnect.GlobalData
{
    /// <summary>
    /// The application's folder under the machine's common application data folder
    /// (company\application), created on first use. With allUsers every user of the machine may
    /// write in it.
    /// </summary>
    public class CommonApplicationData
    {
        private readonly string applicationFolderPath;

        public CommonApplicationData(string companyName, string applicationName, bool allUsers)
        {
            applicationFolderPath = Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), companyName), applicationName);
            DirectoryInfo directory = Directory.CreateDirectory(applicationFolderPath);
            if (allUsers)
            {
                try
                {
                    DirectorySecurity security = directory.GetAccessControl();
                    security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                        FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                        PropagationFlags.None, AccessControlType.Allow));
                    directory.SetAccessControl(security);
                }
                catch (PlatformNotSupportedException)
                {
                    // Folders without access control lists (Mono) keep the rights they were made with.
                }
            }
        }

        /// <summary>
        /// Full path of the application's folder.
        /// </summary>
        public string ApplicationFolderPath
        {
            get { return applicationFolderPath; }
        }
    }
}
