using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EasyConnect.GlobalData.MeterAPI
{
    /// <summary>
    /// Reads the meter API's data files, which ship in the program's folder.
    /// </summary>
    public class MC_File_Controller
    {
        private static MC_File_Controller instance = null;

        public static MC_File_Controller Instance()
        {
            if (instance == null)
            {
                instance = new MC_File_Controller();
            }
            return instance;
        }

        /// <summary>
        /// The rows of a comma-separated file, each split into its fields; blank lines are skipped.
        /// </summary>
        public List<string[]> parseCsv(string fileName)
        {
            List<string[]> rows = new List<string[]>();
            foreach (string line in File.ReadAllLines(Path.Combine(Application.StartupPath, fileName)))
            {
                if (line.Trim().Length > 0)
                {
                    rows.Add(line.Split(','));
                }
            }
            return rows;
        }
    }
}
