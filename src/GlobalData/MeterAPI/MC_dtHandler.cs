/*
 * Answers lookups on meter data-type rows and on address-to-macro pairs from one shared handler,
 * and also provides a comparer for dot-separated numbers. The constructor loads the macro map from
 * meterMacro.csv. fillDataTable must supply the DataTable before any scope, size or macro query,
 * and each of those queries scans every row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EasyConnect.Communication.MeterAPI;
using EasyConnect.Communication;

namespace EasyConnect.GlobalData.MeterAPI
{
    /// <summary>
    /// Instance creates one shared handler on first call, but the constructor is public, so every
    /// new MC_dtHandler reloads the CSV on its own.
    /// </summary>
    public class MC_dtHandler
    {
        private static MC_dtHandler instance = null;
        private DataTable dataTable;
        Dictionary<string, string> meterAddrMap;

        public MC_dtHandler()
        {
            meterAddrMap = new Dictionary<string, string>();
            fillMeterAddrMap();
        }

        public static MC_dtHandler Instance()
        {
            if (instance == null)
            {
                instance = new MC_dtHandler();
            }
            return instance;
        }

        public void fillDataTable(DataTable dataTab)
        {
            dataTable = dataTab;
        }

        /// <summary>
        /// Keys and values are trimmed, and the first row for a key wins. Each CSV row needs at
        /// least two fields, or pair[1] throws IndexOutOfRangeException.
        /// </summary>
        void fillMeterAddrMap()
        {
            MC_File_Controller fx = MC_File_Controller.Instance();
            List<string[]> dataList = fx.parseCsv("meterMacro.csv");
            meterAddrMap.Clear();

            foreach (string[] pair in dataList)
            {
                if (!meterAddrMap.ContainsKey(pair[0].Trim()))
                    meterAddrMap.Add(pair[0].Trim(), pair[1].Trim());
            }            
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for an unknown address, and addr is not trimmed,
        /// so it must match a trimmed key exactly.
        /// </summary>
        public string getMeterMacro(string addr)
        {            
            return meterAddrMap[addr];
        }

        /// <summary>
        /// Column 0 must convert to int and be unique among rows with ScopeDLMS "1", because
        /// Dictionary.Add throws on a duplicate key; column 1 becomes the text. getMeterScope works
        /// the same way with ScopeMTR.
        /// </summary>
        public Dictionary<int, string> getDLMSScope() 
        {
            Dictionary<int, string> objChoices = new Dictionary<int, string>();
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["ScopeDLMS"].ToString() == "1")
                {
                    objChoices.Add(Convert.ToInt32(row[0]), row[1].ToString());
                }
            }

            return objChoices;
        }

        public Dictionary<int, string> getMeterScope()
        {
            Dictionary<int, string> objChoices = new Dictionary<int, string>();
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["ScopeMTR"].ToString() == "1")
                {
                    objChoices.Add(Convert.ToInt32(row[0]), row[1].ToString());
                }
            }

            return objChoices;
        }

        /// <summary>
        /// Every row is scanned, so the last row with a matching ID wins, and -1 means no match.
        /// Example: AuxSize 2 and ValSize 4 give 6.
        /// </summary>
        public int getValAuxSize(string dtID)
        {
            int valAuxSize = -1;
            foreach (DataRow row in dataTable.Rows)
            {                
                if (row["ID"].ToString() == dtID)
                {
                    valAuxSize = Convert.ToInt32(row["AuxSize"]) + Convert.ToInt32(row["ValSize"]);
                }
            }

            return valAuxSize;
        }

        public int getValSize(string dtID)
        {
            int valSize = -1;
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["ID"].ToString() == dtID)
                {
                    valSize = Convert.ToInt32(row["ValSize"]);
                }
            }

            return valSize;
        }

        public int getAuxSize(string dtID)
        {
            int auxSize = -1;
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["ID"].ToString() == dtID)
                {
                    auxSize = Convert.ToInt32(row["AuxSize"]);
                }
            }

            return auxSize;
        }

        /// <summary>
        /// typ 0 reads the MDS column and any other value reads MMS; an ID with no matching row
        /// gives an empty string.
        /// </summary>
        public string getMacro(string ID, int typ)
        {
            string str = string.Empty;
            foreach (DataRow row in dataTable.Rows)
            {
                if (row["ID"].ToString() == ID)
                {
                    if (typ == 0)
                        str = row["MDS"].ToString();
                    else
                        str = row["MMS"].ToString();
                }
            }

            return str;
        }

    }
    /// <summary>
    /// Orders dot-separated numbers part by part as integers, so "1.9" sorts before "1.10" because
    /// 9 is less than 10.
    /// </summary>
    class MC_StringNumberComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            int result;
            // Where did the previous part of the string end?
            int xStart = 0, yStart = 0;
            // Previous string parts, to use if the numbers are equal
            int xPrevious = 0, yPrevious = 0;
            // Lengths of the strings
            int xLength = x.Length, yLength = y.Length;
            int xValue, yValue;
            do
            {
                // If either next part is not numeric, compare the remaining text
                if (!TryGetNextNumber(x, ref xStart, out xValue) ||
                    !TryGetNextNumber(y, ref yStart, out yValue))
                {
                    // The text comparison starts at the part that failed to parse, because
                    // xPrevious and yPrevious are updated only after both parts parse.
                    return x.Substring(xPrevious).CompareTo(y.Substring(yPrevious));
                }
                // Keep track of the previous index
                xPrevious = xStart;
                yPrevious = yStart;
                // If the strings do not end, but the numbers are different, return the comparison
                result = xValue.CompareTo(yValue);
            } while (result == 0 && xStart < xLength && yStart < yLength);
            // The loop stops when either string runs out, so "1.2" and "1.2.3" compare equal with
            // result 0.
            return result;
        }

        /// <summary>
        /// Parses from startIndex up to the next dot or the end, and moves startIndex past that dot
        /// only when parsing succeeds.
        /// </summary>
        private bool TryGetNextNumber(string text, ref int startIndex, out int number)
        {
            // Initialize the number to default
            number = default(int);
            // Get the dot
            int dot = text.IndexOf('.', startIndex);
            // If there is no next dot, go to the end
            if (dot < 0)
                dot = text.Length;
            // If there is no number, return false
            if (!int.TryParse(text.Substring(startIndex, dot - startIndex), out number))
                return false;
            // Move to the next character
            startIndex = dot + 1;
            return true;
        }
    }
}
