/*
 * Translates dotted numeric identifiers found in license data into readable names. levelFinder is
 * the lookup table keyed by depth and part, and OIDToPath, getOIDParam and getProtocolDetails are
 * built on it. OIDToParam maps whole identifiers to the parameter keys DeviceLicense uses, and
 * getLicensedProtocolName turns protocol numbers into GPCProtocolsEnum names. Unknown identifiers
 * or parts produce an empty string rather than an exception.
 */
using System;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.LicenseMangmnt
{
    public class OIDMap
    {
        public OIDMap()
        {

        }
        /// <summary>
        /// The text that levelFinder returns for part "4295" at depth 0.
        /// </summary>
        public static String companyVeldario = "Northwind Controls Inc.";
        public static string products = "Products";
        public static String customer = "Customers";
        public static string SYNC = "SYNC";
        #region Product OID HEADERS
        /// <summary>
        /// Header names returned by levelFinder at depths 3 to 5; getProtocolDetails compares a
        /// looked-up part against protoDriver.
        /// </summary>
        public static String licensInfo = "License Information";
        public static String protoDriver = "Protocol Driver";
        public static String masterProto = "Master Protocol Driver";
        public static String slaveProto = "Slave Protocol Driver";
        public static String peerProto = "Peer Protocol Driver";
        public static String hardware = "Hardware";
        public static String software = "Software";
        #endregion Product OID HEADERS
        /// <summary>
        /// Names each dotted part by its depth and joins the names with "$", leaving a trailing
        /// "$". For example "4295.1.2" gives companyVeldario's text followed by "$Products$ELTRIX$".
        /// Unknown parts and parts beyond depth 5 add only "$".
        /// </summary>
        public static string OIDToPath(string oid)
        {
            string[] levels = oid.Split('.');
            string path = "";
            for (int i = 0; i < levels.Length; i++)
            {
                path += levelFinder(i, levels[i]) + "$";
            }
            return path;
        }

        /// <summary>
        /// Uses the array length, not the last index, as the depth: {"4295","1","2"} looks up "2"
        /// at depth 3 and gives licensInfo. An empty array throws IndexOutOfRangeException.
        /// </summary>
        public static string getOIDParam(string[] entries)
        {
            return levelFinder(entries.Length, entries[entries.Length - 1]);
        }

        /// <summary>
        /// The same part means different things at different depths: "1" gives "Device Models" at
        /// depth 3 but "Serial Number" at depth 4. Depths outside 0 to 5 and unlisted parts fall
        /// through to an empty string.
        /// </summary>
        public static string levelFinder(int level, string entry)
        {
            switch (level)
            {
                case 0: //Company
                    switch (entry)
                    {
                        case "4295":
                            return companyVeldario;
                    }
                    break;
                case 1: //Company Level (Products or Customers)
                    switch (entry)
                    {
                        case "1":
                            return products;
                        case "2":
                            return customer;
                    }
                    break;
                case 2: //Products Branch (SYNC,ELTRIX,UNCAT)
                    switch (entry)
                    {
                        case "1":
                            return SYNC;
                        case "2":
                            return ("ELTRIX");
                        case "3":
                            return ("UNCAT");
                    }
                    break;
                case 3: //(Device Models, License Information, Protocol Driver)
                    switch (entry)
                    {
                        case "1":
                            return ("Device Models");
                        case "2":
                            return licensInfo;
                        case "3":
                            return protoDriver;
                    }
                    break;
                case 4:
                    switch (entry)
                    {
                        case "1":
                            return "Serial Number";
                        case "2":
                            return hardware;
                        case "3":
                            return software;
                    }
                    break;
                case 5:
                    switch (entry)
                    {
                        case "1":
                            return masterProto;
                        case "2":
                            return slaveProto;
                        case "3":
                            return peerProto;
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Matches whole identifiers exactly, so a prefix or an extra trailing part gives an empty
        /// string. The results are DeviceLicense's P_ keys plus a few group names.
        /// </summary>
        public static string OIDToParam(string oid)
        {
            switch (oid)
            {
                case "4295.1.1.2":
                    return "License Information";
                case "4295.1.1.11":
                    return "License Type";
                case "4295.1.1.2.4.1":
                    return "Licensed User Name";

                case "4295.1.1.2.1":
                    return "SerialNumber";
                case "4295.1.1.2.2":
                    return "Hardware";
                case "4295.1.1.2.2.1":
                    return "LicSPorts";
                case "4295.1.1.2.2.2":
                    return "LicEPorts";
                case "4295.1.1.2.2.3":
                    return "ISIRIGBLICNCD";

                case "4295.1.1.2.3":
                    return "Software";
                case "4295.1.1.2.3.1":
                    return "NUMTAGS";
                case "4295.1.1.2.3.2":
                    return "LICMPRTCLS";
                case "4295.1.1.2.3.3":
                    return "LICSPRTCLS";
                case "4295.1.1.2.3.4":
                    return "LICPEERS";
                case "4295.1.1.3.5":
                    return "LICADDONS";
                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// Enum.ToString gives the member name, or the number as text when no member has that
        /// value.
        /// </summary>
        public static string getLicensedProtocolName(int val)
        {
            GPCProtocolsEnum protoname = (GPCProtocolsEnum)val;
            return protoname.ToString();
        }

        /// <summary>
        /// With no comma, it skips fixedString's length, splits the rest on dots and, if part 3 is
        /// "3" (protoDriver at depth 3), returns part 5 as an integer. For example, fixedString ""
        /// and "4295.1.1.3.1.7" give "7", while any other part 3 gives "".
        /// </summary>
        public static string getProtocolDetails(string byteVal, string fixedString)
        {
            string ret = string.Empty;
            if (!byteVal.Contains(","))
            {
                // Input no longer than the prefix yields ""; the prefix text is never compared,
                // only its length is skipped.
                if (byteVal.Length > fixedString.Length)
                {
                    string oidRemoved = byteVal.Substring(fixedString.Length);
                    string[] protoList = oidRemoved.Split('.');
                    // Fewer than six parts after the prefix throws IndexOutOfRangeException, and a
                    // non-numeric part 5 throws FormatException.
                    if (levelFinder(3, protoList[3]) == protoDriver)
                    {
                        ret += Convert.ToInt32(protoList[5]);
                    }
                }
            }
            else
            {
                // Each comma-separated item is decoded recursively and followed by ",\n"; items
                // that decode to "" still add a separator.
                string[] byteV = byteVal.Split(',');
                foreach (string value in byteV)
                {
                    ret += getProtocolDetails(value, fixedString) + ",\n";
                }
                // Drops the final ",\n", so two items decoding to 7 and 9 give "7,\n9".
                ret = ret.Substring(0, ret.Length - 2);
            }
            return ret;
        }
    }
}
