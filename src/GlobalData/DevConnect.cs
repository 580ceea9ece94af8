/*
 * Reads the connection mode from the third line of appInit.bin under the database path. The line's
 * second '-'-separated field gives "Direct" or "Cloud". A missing file, or any other value, gives
 * an empty string.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EasyConnect;

namespace EasyConnect.GlobalData
{
    static class DevConnect
    {
        internal static String getDevConnectMode()
        {
            if (File.Exists(ApplicationData.DB_PATH() + @"\appInit.bin"))
            {
                string[] datas = File.ReadAllLines(ApplicationData.DB_PATH() + @"\appInit.bin");
               
                if ((datas[2].Split('-'))[1] == "Direct") // Device Direct Connect
                {

                    return "Direct";
                }
                if ((datas[2].Split('-'))[1] == "Cloud") // Cloud
                {

                    return "Cloud";
                }
            }
            return "";
        }
    }
}
