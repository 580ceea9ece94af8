/*
 * Classifies IEC 61850 client tags into numeric group codes and maps those codes to basic types.
 * GetGpcNumber reads the functional constraint and the access type from a slash-separated tag and
 * returns the code as a string, or "-1" when nothing matches. GetBasicType turns such a code into
 * a basic type.
 */
using System;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    class IEC61850ClientRowDataType
    {
        internal const string StatusRequest = "Status Request";
        
        /// <summary>
        /// The tag must have exactly four '/' parts. The third part, split on '$', must have at
        /// least three pieces, and its second piece is the functional constraint; the fourth part,
        /// in upper case, is the access type. For example, "A/B/XCBR1$ST$Pos$stVal/dbpos" gives ST
        /// and DBPOS, so the code is "1". The fixed "Status Request" text also gives "1".
        /// </summary>
        internal static string GetGpcNumber(string mmsTag)
        {
            int gpc = -1;
            if (mmsTag == IEC61850ClientRowDataType.StatusRequest)
            {
                gpc = 1;
            }
            else
            {
                string[] split = mmsTag.Split('/');
                if (split.Length == 4)
                {
                    string lnType = split[2];
                    string accesType = split[3].ToUpper();
                    string[] split2 = lnType.Split('$');
                    if (split2.Length > 2)
                    {
                        string functionType = split2[1];
                        // Control ("CO") tags count only when they address an Oper value; other CO
                        // tags leave the switch and end as "-1".
                        bool isOper = lnType.Contains("$Oper$ctlVal") || lnType.Contains("$Oper$setMag") || lnType.Contains("$Oper$setAng");
                        switch (accesType)
                        {
                            case "BOOLEAN":
                            case "BSTRING2":
                            case "DBPOS":
                            case "TCMD":
                            case "CHECK":
                                switch (functionType)
                                {
                                    case "ST":
                                    case "MX":
                                        return "1";
                                    case "SV":
                                        return "9";
                                    case "CO":
                                        if (isOper)
                                            return "9";
                                        break;
                                    case "SP":
                                        return "10";
                                }
                                break;
                            // Numeric and enum access types give "2" for ST and MX, and "10" for
                            // SV, SP and Oper controls.
                            case "INT8":
                            case "INT16":
                            case "INT32":
                            case "INT8U":
                            case "INT16U":
                            case "INT32U":
                            case "FLOAT32":
                            case "FLOAT64":
                            case "ENUM":
                                switch (functionType)
                                {
                                    case "ST":
                                    case "MX":
                                        return "2";
                                    case "SV":
                                        return "10";
                                    case "CO":
                                        if (isOper)
                                            return "10";
                                        break;
                                    case "SP":
                                        return "10";
                                }
                                break;
                        }
                    }
                }
            }
            return gpc.ToString();
        }

        /// <summary>
        /// Unknown codes, including the "-1" GetGpcNumber returns when no match is found, fall back
        /// to DIGITAL_INPUT.
        /// </summary>
        internal static BasicTypes GetBasicType(string gpcNo)
        {
            BasicTypes type;
            switch (gpcNo)
            {
                case "1":
                    type = BasicTypes.DIGITAL_INPUT;
                    break;
                case "2":
                    type = BasicTypes.ANALOG_INPUT;
                    break;
                case "3":
                    type = BasicTypes.COUNTERS;
                    break;
                case "9":
                    type = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case "10":
                    type = BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    type = BasicTypes.DIGITAL_INPUT;
                    break;
            }
            return type;
        }
    }
}
