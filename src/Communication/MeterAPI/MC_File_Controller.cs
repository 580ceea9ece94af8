using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EasyConnect.Communication.MeterAPI
{
    /// <summary>
    /// Reads the meter API's data files that ship beside the program (such as meterMacro.csv).
    /// </summary>
    public class MC_File_Controller
    {
        private static MC_File_Controller instance;

        public static MC_File_Controller Instance()
        {
            if (instance == null)
                instance = new MC_File_Controller();
            return instance;
        }

        /// <summary>
        /// The rows of a comma-separated file, each split into its fields; blank lines and lines
        /// starting with # are left out. A relative name is taken from the program's folder.
        /// </summary>
        public List<string[]> parseCsv(string fileName)
        {
            string path = Path.IsPathRooted(fileName) ? fileName : Path.Combine(Application.StartupPath, fileName);
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                rows.Add(line.Split(','));
            }
            return rows;
        }
    }
}
