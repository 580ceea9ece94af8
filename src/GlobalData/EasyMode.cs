/*
 * Reads the UI mode from the second line of appInit.bin under the database path. That line's
 * second '-'-separated field gives "Default" or "Advanced". A missing file, or any other value,
 * gives an empty string.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EasyConnect;

namespace EasyConnect.GlobalData
{
    static class EasyMode
    {
        internal static String getSelectedMode()
        {
            if (File.Exists(ApplicationData.DB_PATH() + @"\appInit.bin"))
            {
                string[] langdata = File.ReadAllLines(ApplicationData.DB_PATH() + @"\appInit.bin");

                if ((langdata[1].Split('-'))[1] == "Default") // Default Mode
                {

                    return "Default";
                }
                if ((langdata[1].Split('-'))[1] == "Advanced") // Advanced
                {

                    return "Advanced";
                }
            }
            return "";
        }
    }
}
