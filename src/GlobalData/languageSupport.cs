/*
 * Reads the chosen language from the first line of an init file under the database path. The
 * line's second '-'-separated field gives "English" or "Spanish". A missing file, or any other
 * value, returns an empty string. The two overloads differ only in which file they read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EasyConnect;

namespace EasyConnect.GlobalData
{
    // Language Support
    static class languageSupport
    {
        internal static String getSelectedLanguage()
        {
            if (File.Exists(ApplicationData.DB_PATH() + @"\appInit.bin"))
            {
                string[] langdata = File.ReadAllLines(ApplicationData.DB_PATH() + @"\appInit.bin");

                if ((langdata[0].Split('-'))[1] == "English") // English
                {

                    return "English";
                }
                if ((langdata[0].Split('-'))[1] == "Spanish") // Spanish
                {

                    return "Spanish";
                }
            }
            return "";
        }

        /// <summary>
        /// Reads AppInit.txt rather than appInit.bin, with the same comparison. A first line
        /// without a '-' makes the [1] index throw.
        /// </summary>
        internal static String getSelectedLanguage(string filePath)
        {
            if (File.Exists(ApplicationData.DB_PATH() + @"\AppInit.txt"))
            {
                string[] langdata = File.ReadAllLines(ApplicationData.DB_PATH() + @"\AppInit.txt");


                if ((langdata[0].Split('-'))[1] == "English") // English
                {

                    return "English";
                }
                if ((langdata[0].Split('-'))[1] == "Spanish") // Spanish
                {

                    return "Spanish";
                }
            }
            return "";
        }
    }
}
