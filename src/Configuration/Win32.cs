namespace EasyConnect.Configuration
{
    /// <summary>
    /// Show-window commands passed to the native ShowWindowAsync call of the main window.
    /// </summary>
    internal static class Win32
    {
        public const int SW_RESTORE = 9;
    }
}
