/*
 * Keeps session state in static fields and builds in-memory catalogs of device series, their
 * variants and their converter mappings, then turns those catalogs into display strings.
 * fillDeviceDictionaries must run before fillSyncOtherList or fillModelList, because both read
 * seriesDict, variantList and variantDict by key. The display strings have the form "KEY :
 * description", and fillModelList parses that form back into a key to choose a series. A separate
 * generic comparer orders strings so that numbers inside them compare by value rather than
 * character by character.
 */
using System;
using System.Collections.Generic;
using log4net;
using EasyConnect.UserManagement;
using EasyConnect.UserManagement.Controller;
using EasyConnect.UserManagement.Entity;
using EasyConnect.LicenseMangmnt;
using EasyConnect.AppWrapper.Communication.COAP;
using System.Threading;
using System.Windows.Forms;

namespace EasyConnect.GlobalData
{
    /// <summary>
    /// Every member is static, so all callers share one copy of the catalogs and session values,
    /// and refilling a catalog changes what every other caller sees.
    /// </summary>
    public class ApplicationData
    {
        /// <summary>
        /// These session values start as null, empty, false or zero; nothing in this class assigns
        /// them after that.
        /// </summary>
        internal static UserClass currentUser = null;
        internal static UserLicense currentUserLicense = null;
        internal static UserManagementContoller usrMgmtController = null;
        internal static string loggedInUser = string.Empty;
        internal static bool IsConfigSaved = false;
        internal static bool isAdvancedMode = false;
        internal static bool devCloudConnect = false;
        /// <summary>
        /// Unlike the other flags, this one starts true.
        /// </summary>
        internal static bool isConfEditable = true;
        internal static int databaseType = 0;
        internal static string DBloadedFilePath = null;
        internal static string Sync5kmdasFile = null;

        internal static string starttime = null;
        internal static string stoptime = null;
        /// <summary>
        /// Builds a new CommonApplicationData on each call and returns its ApplicationFolderPath,
        /// so the folder is worked out again on every call rather than kept in a field.
        /// </summary>
        public static string DB_PATH()
        {
            string dbPath = string.Empty;
            CommonApplicationData data = new CommonApplicationData("Northwind Devices", "EasyConnect", true);
            dbPath = data.ApplicationFolderPath;
            return dbPath;
        }
        /// <summary>
        /// DB_NAME and DB_LOG_NAME are bare file names with no folder part.
        /// </summary>
        internal static string DB_NAME = "EasyApp.dll";
        internal static string DB_LOG_NAME = "EasyLog.dll";
        /// <summary>
        /// These are fragments in the Key=Value; style of an ADO.NET connection string; nothing in
        /// this class joins them.
        /// </summary>
        internal static string SQLLite_VERSION = ";Version=3;";
        internal static string DATA_SOURCE_STR = "Data Source=";
        /// <summary>
        /// Both maps are keyed by string and start empty; nothing in this class adds to them.
        /// </summary>
        internal static Dictionary<string, coapWrapper> coapDict = new Dictionary<string, coapWrapper>();
        internal static Dictionary<string, Thread> coapThreadList = new Dictionary<string, Thread>();
        /// <summary>
        /// Both stay null until fillSyncOtherList assigns them.
        /// </summary>
        internal static List<string> syncSeries;
        internal static List<string> otherSeries;
        /// <summary>
        /// Each value list holds two entries: index 0 is a dotted identifier string and index 1 is
        /// a description. fillSyncOtherList reads only index 1.
        /// </summary>
        internal static Dictionary<string, List<string>> seriesDict = new Dictionary<string, List<string>>();
        /// <summary>
        /// Maps a series key from seriesDict to the variant names under it. Every name listed here
        /// must also be a key of variantDict, or fillModelList throws KeyNotFoundException when it
        /// looks up that name's description.
        /// </summary>
        internal static Dictionary<string, List<string>> variantList = new Dictionary<string, List<string>>();
        /// <summary>
        /// Maps a variant name to the same two-entry shape as seriesDict: the dotted identifier
        /// first, then the description.
        /// </summary>
        internal static Dictionary<string, List<string>> variantDict = new Dictionary<string, List<string>>();
        /// <summary>
        /// Maps a model name to a ConverterList value. Its keys only partly overlap variantDict:
        /// some, such as SYNC241-M2 or SYNC2101-Micro RTU, appear in no other dictionary here,
        /// while others such as KPG16 are shared.
        /// </summary>
        internal static Dictionary<string, ConverterList> updatedConvList = new Dictionary<string, ConverterList>();
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a key that is already present, so each key
        /// may appear only once in each block below.
        /// </summary>
        public static void fillDeviceDictionaries()
        {
            // Clearing first lets this method run again without the Add calls below meeting keys
            // left from an earlier run.
            seriesDict.Clear();
            seriesDict.Add("SYNC200", new List<string> { "4295.1.1.1.1.1", "IED Upgrade Module" });
            seriesDict.Add("SYNC900", new List<string> { "4295.1.1.1.1.2", "RF End Device Modules" });
            seriesDict.Add("SYNC1800", new List<string> { "4295.1.1.1.2.3", "Field Device Gateways" });
            seriesDict.Add("SYNC1900", new List<string> { "4295.1.1.1.2.5", "Field Area Routers" });
            seriesDict.Add("SYNC2000", new List<string> { "4295.1.1.1.3.1", "Protocol Gateway" });
            seriesDict.Add("SYNC2100", new List<string> { "4295.1.1.1.3.2", "Remote Terminal Unit" });
            seriesDict.Add("SYNC3000", new List<string> { "4295.1.1.1.4.1", "Substation Automation" });
            seriesDict.Add("SYNC4000", new List<string> { "4295.1.1.1.5.1", "Control Center Front End" });
            // fillSyncOtherList leaves the Others series out, and fillModelList reaches it only
            // through the bare SYNC and KSGL tags.
            seriesDict.Add("Others", new List<string> { "4295.1.1.1.0", "Obsolete Variants" });

            variantList.Clear();
            variantList.Add("SYNC200", new List<string> { "SYNC221-M1", "SYNC241-M1/M2/M4", "SYNC261-M1/M2" });
            variantList.Add("SYNC900", new List<string> { "SYNC941-M2", "SYNC943-M2" });
            variantList.Add("SYNC1800", new List<string> { "SYNC1811-M3" });
            variantList.Add("SYNC1900", new List<string> { "SYNC1911-M1" });
            variantList.Add("SYNC2000", new List<string> { "SYNC2000-M1", "SYNC2000-M2", "SYNC2000-M3", "SYNC2000-M4" });
            variantList.Add("SYNC2100", new List<string> { "SYNC2101-M6", "SYNC2101-M7", "SYNC2111-M2", "SYNC2111-M3" });
            variantList.Add("SYNC3000", new List<string> { "SYNC3000-M1", "SYNC3000-M2", "SYNC3000-M3","SYNC3000-M12" });
            variantList.Add("SYNC4000", new List<string> { "SYNC4000-M1/M2", "SYNC4000-M3" });
            // Others mixes prefixes, and fillModelList splits it by the SYNC or KSGL prefix. An
            // entry such as KPG16 starts with neither prefix, so neither tag lists it.
            variantList.Add("Others", new List<string> { "SYNC211-M1", "SYNC241-M3", "SYNC1000", "SYNC1711", "SYNC2100-S6R1", 
                "SYNC3000-S12R4F1", "SYNC3000-S16R4", "SYNC3000-S16R2", "SYNC3000-S8R2", "SYNC3000-S8R3", "SYNC3000-S16F2", "SYNC3000-S12R6X","SYNC4000-PDCX",
                "KSGL M", "KSGL P", "KSGL S", "KSGL S1R1OEM", "KSGL S2R1OEM","KPG16"});
            variantDict.Clear();
            variantDict.Add("SYNC221-M1", new List<string> { "4295.1.1.1.1.1.2.1", "SYNC 221 Copper Ethernet" });
            variantDict.Add("SYNC241-M1/M2/M4", new List<string> { "4295.1.1.1.1.1.3.1", "SYNC241 Base Board with Addon Ethernet" });
            variantDict.Add("SYNC261-M1/M2", new List<string> { "4295.1.1.1.1.1.4.1", "SYNC261 base board with/without addon ethernet" });
            variantDict.Add("SYNC941-M2", new List<string> { "4295.1.1.1.1.2.1.1", "863-870MHz RF Low Power" });
            variantDict.Add("SYNC943-M2", new List<string> { "4295.1.1.1.1.2.1.2", "863-870MHz RF High Power" });
            variantDict.Add("SYNC1811-M3", new List<string> { "4295.1.1.1.2.3.1.3", "HSPA Cellular Gateway(RS232)" });
            variantDict.Add("SYNC1911-M1", new List<string> { "4295.1.1.1.2.5.1.1", "Field Area Router with Radio (Outdoor)" });
            variantDict.Add("SYNC2000-M1", new List<string> { "4295.1.1.1.3.1.1.1", "SYNC2000-S2R1" });
            variantDict.Add("SYNC2000-M2", new List<string> { "4295.1.1.1.3.1.1.2", "SYNC2000-S6R1" });
            variantDict.Add("SYNC2000-M3", new List<string> { "4295.1.1.1.3.1.1.3", "SYNC2000-S4R2" });
            variantDict.Add("SYNC2000-M4", new List<string> { "4295.1.1.1.3.1.1.4", "SYNC2000-S6F1" });
            variantDict.Add("SYNC2101-M6", new List<string> { "4295.1.1.1.3.2.1.3", "SYNC2101 - 8DI(12/24VDC), 6D0, 4AI" });
            variantDict.Add("SYNC2101-M7", new List<string> { "4295.1.1.1.3.2.1.4", "SYNC2101 - 20DI(12/24VDC), 6D0, 4AI" });
            variantDict.Add("SYNC2111-M2", new List<string> { "4295.1.1.1.3.2.2.1", "SYNC2100 4 Card" });
            variantDict.Add("SYNC2111-M3", new List<string> { "4295.1.1.1.3.2.2.2", "SYNC2100 7 Card" });
            variantDict.Add("SYNC3000-M1", new List<string> { "4295.1.1.1.4.1.1.1", "SYNC3000-S12R2" });
            variantDict.Add("SYNC3000-M2", new List<string> { "4295.1.1.1.4.1.1.2", "SYNC3000-S12R4" });
            variantDict.Add("SYNC3000-M3", new List<string> { "4295.1.1.1.4.1.1.3", "SYNC3000-S12R6" });
            variantDict.Add("SYNC3000-M12", new List<string> { "4295.1.1.1.4.1.1.12", "SYNC3000-S12R2F2" });
            variantDict.Add("SYNC4000-M1/M2", new List<string> { "4295.1.1.1.5.1.1.1", "Control Center Front End" });
            variantDict.Add("SYNC4000-M3", new List<string> { "4295.1.1.1.5.1.1.2", "Test Server" });
            variantDict.Add("SYNC211-M1", new List<string> { "4295.1.1.1.1.1.1.1", "SYNC 211 Module" });
            variantDict.Add("SYNC241-M3", new List<string> { "4295.1.1.1.1.1.3.4", "SYNC 241 Onboard Ethernet" });
            variantDict.Add("SYNC1000", new List<string> { "4295.1.1.1.0.1.1.1", "Remote Terminal Unit" });
            variantDict.Add("SYNC1711", new List<string> { "4295.1.1.1.0.1.1.2", "Metering Data Concentrator" });
            variantDict.Add("SYNC2100-S6R1", new List<string> { "4295.1.1.1.0.1.1.3", "Remote Terminal Unit" });
            variantDict.Add("SYNC3000-S8R3", new List<string> { "4295.1.1.1.0.1.1.4", "Station Data Concentrator" });
            variantDict.Add("SYNC3000-S12R4F1", new List<string> { "4295.1.1.1.0.1.1.5", "Station Data Concentrator" });
            variantDict.Add("SYNC3000-S16R4", new List<string> { "4295.1.1.1.0.1.1.6", "Station Data Concentrator" });
            variantDict.Add("SYNC3000-S16R2", new List<string> { "4295.1.1.1.0.1.1.7", "Station Data Concentrator" });
            variantDict.Add("SYNC3000-S8R2", new List<string> { "4295.1.1.1.0.1.1.8", "Station Data Concentrator" });
            variantDict.Add("SYNC3000-S16F2", new List<string> { "4295.1.1.1.0.1.1.9", "Station Data Concentrator" });
            variantDict.Add("SYNC3000-S12R6X", new List<string> { "4295.1.1.1.0.1.1.10", "Station Data Concentrator" });
            variantDict.Add("SYNC4000-PDCX", new List<string> { "4295.1.1.1.0.1.1.11", "Phasor Data Concentrator" });
            variantDict.Add("KSGL M", new List<string> { "4295.1.1.1.0.1.1.12", "Protocol Gateway" });
            variantDict.Add("KSGL P", new List<string> { "4295.1.1.1.0.1.1.13", "Protocol Gateway" });
            variantDict.Add("KSGL S", new List<string> { "4295.1.1.1.0.1.1.14", "Protocol Gateway" });
            variantDict.Add("KSGL S1R1OEM", new List<string> { "4295.1.1.1.0.1.1.15", "IED Upgrade Card" });
            variantDict.Add("KSGL S2R1OEM", new List<string> { "4295.1.1.1.0.1.1.16", "IED Upgrade Card" });
            variantDict.Add("KPG16", new List<string> { "4295.1.1.1.0.1.1.17", "Station Data Concentrator" });
            updatedConvList.Add("SYNC211-M1", ConverterList.SYNC211);
            updatedConvList.Add("SYNC221-M1", ConverterList.SYNC221);
            updatedConvList.Add("SYNC241-M1/M2/M4", ConverterList.SYNC241);
            updatedConvList.Add("SYNC241-M2", ConverterList.SYNC241);
            updatedConvList.Add("SYNC241-M3", ConverterList.SYNC241);
            updatedConvList.Add("SYNC241-M4", ConverterList.SYNC241);
            updatedConvList.Add("SYNC261-M1/M2", ConverterList.SYNC261);
            updatedConvList.Add("SYNC941-M2", ConverterList.SYNC941);
            updatedConvList.Add("SYNC943-M2", ConverterList.SYNC943);
            updatedConvList.Add("SYNC1811-M3", ConverterList.SYNC1811);
            updatedConvList.Add("SYNC1911-M1", ConverterList.SYNC1911);
            updatedConvList.Add("SYNC2000-M1", ConverterList.SYNC2000S2R1);
            updatedConvList.Add("SYNC2000-M2",ConverterList.SYNC2000S6R1);
            updatedConvList.Add("SYNC2000-M3", ConverterList.SYNC2000S4R2);
            updatedConvList.Add("SYNC2000-M4", ConverterList.SYNC2000S6F1);
            updatedConvList.Add("SYNC2101-Micro RTU", ConverterList.SYNC2101);
            updatedConvList.Add("SYNC2111-Feeder RTU", ConverterList.SYNC2111);
            updatedConvList.Add("SYNC2121-Feeder RTU", ConverterList.SYNC2121);
            updatedConvList.Add("SYNC3000-M3", ConverterList.SYNC3000S12R6);
            updatedConvList.Add("SYNC3000-M2", ConverterList.SYNC3000S12R4);
            updatedConvList.Add("SYNC3000-M1", ConverterList.SYNC3000S12R2);
            updatedConvList.Add("SYNC3000-M12", ConverterList.SYNC3000S12R2F2);
            updatedConvList.Add("SYNC4000-M1/M2", ConverterList.SYNC4000CCG);
            updatedConvList.Add("SYNC4000-M3", ConverterList.TestServer);
            updatedConvList.Add("SYNC2101-M1", ConverterList.SYNC2101M1);
            updatedConvList.Add("SYNC2101-M2", ConverterList.SYNC2101M2);
            updatedConvList.Add("SYNC2101-M6", ConverterList.SYNC2101M6);
            updatedConvList.Add("SYNC2101-M7", ConverterList.SYNC2101M7);
            updatedConvList.Add("SYNC2111-M2", ConverterList.SYNC2111M2);
            updatedConvList.Add("SYNC2111-M3", ConverterList.SYNC2111M3);
            updatedConvList.Add("SYNC1000", ConverterList.SYNC1000);
            updatedConvList.Add("SYNC1711-LT Metering Data Concentrator", ConverterList.SYNC1711);
            updatedConvList.Add("SYNC3000-S8R2",ConverterList.SYNC3000S8R2);
            updatedConvList.Add("SYNC3000-S8R3", ConverterList.SYNC3000S8R3);
            updatedConvList.Add("SYNC3000-S16R4", ConverterList.SYNC3000S16R4);
            updatedConvList.Add("SYNC3000-S16R2", ConverterList.SYNC3000S16R2);
            updatedConvList.Add("SYNC3000-S16F2", ConverterList.SYNC3000S16F2);
            updatedConvList.Add("SYNC3000-S12R4F1", ConverterList.SYNC3000S12R4F1);
            updatedConvList.Add("SYNC3000-S12R6X", ConverterList.SYNC3000S12R6X);
            updatedConvList.Add("SYNC4000-PDCX", ConverterList.SYNC4000KPDCX);
            updatedConvList.Add("SYNC4000-Cloud", ConverterList.SYNC4000Cloud);
            updatedConvList.Add("KSGL M", ConverterList.KSGL_M);
            updatedConvList.Add("KSGL P", ConverterList.KSGL_P);
            updatedConvList.Add("KSGL S", ConverterList.KSGL_S);
            updatedConvList.Add("KSGL S1R1OEM",ConverterList.KSGLS1R1OEM);
            updatedConvList.Add("KSGL S2R1OEM", ConverterList.KSGLS2R1OEM);
            updatedConvList.Add("KPG16", ConverterList.KPG16);
        }
        /// <summary>
        /// Produces two lists. The first has one "KEY : description" line for each series except
        /// Others. The second holds the fixed tags SYNC and KSGL, which fillModelList handles by
        /// prefix.
        /// </summary>
        public static void fillSyncOtherList()
        {
            // New lists are assigned on each call, so references that callers took earlier keep
            // the old contents.
            syncSeries = new List<string>();
            foreach(KeyValuePair<string,List<string>> entry in seriesDict)
            {
                // Example: key SYNC200, whose description at index 1 is "IED Upgrade Module",
                // yields "SYNC200 : IED Upgrade Module".
                if(entry.Key!="Others")
                syncSeries.Add(entry.Key+" : "+entry.Value[1]);
            }
            otherSeries = new List<string>();
            // These strings must match the literal tags tested in fillModelList exactly. Otherwise
            // the tag falls into the parsing branch there, where a tag with no colon makes
            // Substring throw.
            otherSeries.Add("SYNC"); otherSeries.Add("KSGL");
        }
        /// <summary>
        /// Returns "name : description" lines for the variants that belong to tag. tag is expected
        /// to be either one of the two bare prefix tags or a series line built by
        /// fillSyncOtherList.
        /// </summary>
        public static List<string> fillModelList(string tag)
        {
            List<string> modelList = new List<string>();
            string temp;
            if (tag == "SYNC")
            {
                // The SYNC and KSGL branches both walk the Others list and keep only the names
                // that begin with their own prefix.
                foreach (string part in variantList["Others"])
                {
                    temp = part;
                    if(temp.StartsWith ("SYNC"))
                    modelList.Add(temp + " : "+ variantDict[temp][1]);
                }
            }
            else if (tag == "KSGL")
            {
                foreach (string part in variantList["Others"])
                {
                    temp = part;
                    if (temp.StartsWith("KSGL"))
                        modelList.Add(temp + " : " + variantDict[temp][1]);
                }
            }
            else
            {
                // Recovers the series key from a line such as "SYNC200 : IED Upgrade Module".
                // IndexOf(":") is 8, and subtracting 1 drops the space before the colon, so
                // Substring(0, 7) gives "SYNC200". A tag with no colon gives a length of -2, and
                // Substring throws ArgumentOutOfRangeException.
                tag = tag.Substring(0, tag.IndexOf(":") - 1);
                // A recovered key that is not in variantList throws KeyNotFoundException here.
                foreach (string part in variantList[tag])
                {
                    temp = part;
                    modelList.Add(temp+" : "+ variantDict[temp][1]);
                }

            }
            // The list comes back empty when no variant name matches the chosen prefix or when the
            // selected series has no variants.
            return modelList;
        }
    }
    /// <summary>
    /// Compares strings in natural order. Each string is cut into runs that are all digits or all
    /// non-digits, and the runs are compared pair by pair: digit runs by numeric value, other runs
    /// by string.CompareTo. Example: "200" against "1800" parses to 200 and 1800 and returns a
    /// negative result, whereas a character-by-character compare would put "1800" first because '1'
    /// sorts before '2'.
    /// </summary>
    internal class AscendingComparer<T> : IComparer<T> where T: IComparable<T>
    {
        public int Compare(T x, T y)
        {
            // A T that is not a string, or a null, compares equal to everything, because the
            // method returns 0.
            String strA = x as string;
            if (strA == null) return 0;

            String strB = y as string;
            if (strB == null) return 0;

            int aLen = strA.Length;
            int bLen = strB.Length;
            int indexA = 0;
            int indexB = 0;

            // Each pass takes one run from each string, and the loop stops as soon as either
            // string is used up.
            while (indexA < aLen && indexB < bLen)
            {
                char ch1 = strA[indexA];
                char ch2 = strB[indexB];

                // The buffers are sized to the whole string, so a run can never outgrow them; a
                // run fills only the first loc1 or loc2 slots.
                char[] space1 = new char[aLen];
                int loc1 = 0;

                char[] space2 = new char[bLen];
                int loc2 = 0;

                // The do-while always takes at least one character, then keeps taking characters
                // while each next one is a digit exactly when the run's first character is. At the
                // end of the string it breaks with indexA already past the run.
                do
                {
                    space1[loc1++] = ch1;
                    indexA++;

                    if (indexA < aLen)
                        ch1 = strA[indexA];
                    else
                        break;
                }
                while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                // Runs the same extraction on the second string, separately from where the first
                // string's run ended, so runs of different lengths are still compared as whole
                // units.
                do
                {
                    space2[loc2++] = ch2;
                    indexB++;

                    if (indexB < bLen)
                        ch2 = strB[indexB];
                    else
                        break;
                }
                while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                string str1 = new string(space1);
                string str2 = new string(space2);

                int result;

                // The comparison is numeric only when both runs are digits; a digit run set
                // against a letter run falls through to string comparison.
                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    // A digit run beyond the int range makes int.Parse throw OverflowException.
                    // Leading zeros vanish: "007" and "7" both parse to 7 and tie.
                    int thisNumericChunk = int.Parse(str1);
                    int thatNumericChunk = int.Parse(str2);
                    result = thisNumericChunk.CompareTo(thatNumericChunk);
                }
                else
                {
                    // string.CompareTo follows the current culture's rules, so letter runs are
                    // ordered by culture rather than by code point.
                    result = str1.CompareTo(str2);
                }

                // The first unequal pair of runs decides the result, and later runs are never
                // examined.
                if (result != 0)
                    return result;
            }
            // When every compared run ties, the length difference decides the result. Example:
            // "007" against "7" ties at 7, so the method returns 3 - 1 = 2 and "007" sorts after
            // "7".
            return aLen - bLen;
        }
    }
}
