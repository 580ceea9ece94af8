/*
 * Carries a file name on top of the inherited communication settings parameters.
 */
namespace EasyConnect.Communication.DCCP
{
    internal class UploadSettingsParameter : CommnSettingsParameter
    {
        internal string FileName;

        public UploadSettingsParameter() { }
    }
}
