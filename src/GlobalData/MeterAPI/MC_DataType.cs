/*
 * Holds one data type record built from a dictionary of string values.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections.Generic;

namespace EasyConnect.GlobalData.MeterAPI
{
    public class MC_DataType
    {
        public int    ID;
        public string Name;
        public string TypeDef;
        public string Description;
        public int    scope;
        public string lowerRange;
        public string upperRange;

        /// <summary>
        /// A missing key throws KeyNotFoundException. Non-numeric ID or SCOPE text throws
        /// FormatException. TypeDef is never set, and Description comes from "Definition".
        /// </summary>
        public MC_DataType(Dictionary<string,string> values)
        {
           ID = Convert.ToInt32(values["ID"]);
           scope = Convert.ToInt32(values["SCOPE"]);
           Name = values["Name"];
           Description = values["Definition"];
           lowerRange = values["RangeLow"];
           upperRange = values["RangeUpper"];
        }
    }
}
