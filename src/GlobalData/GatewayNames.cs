/*
 * Central catalogue of gateway models: string constants with exact model names, plus lookups
 * between model numbers and ConverterList values. It also gives each model's Ethernet interface
 * names and its redundancy interfaces. GetDevModel and GetModelNo are hand-kept mirror switches
 * over the same numbers. GetGatewayModelName builds on GetDevModel, and
 * GetGatewayRedundantInterfaces compares its input against GetModelNo results.
 * GetGatewayInterfaces matches names given either as ConverterList member names or as literal
 * strings, and may read a Parameter's XmlInnerText to size its list. No state is kept here; every
 * method works only from its arguments.
 */
using EasyConnect;
using EasyConnect.EasyConnectObjects;
using System;

namespace EasyConnect.GlobalData
{
    static class GatewayNames
    {
        // DO NOT change these values at any case, these are used for firmware file name validation and for Model name verification
        internal const string SYNC1000S2R1 = "SYNC1000 S2R1";
        /// <summary>
        /// Separators differ between constants: some use a hyphen, some a space and some none
        /// (compare SYNC2000-S6R1, SYNC3000 S16F2 and SYNC3000S12R4F1). Each value must match its
        /// counterpart character for character.
        /// </summary>
        internal const string SYNC2000S6R1 = "SYNC2000-S6R1";
        internal const string SYNC2000S2R1 = "SYNC2000-S2R1";
        internal const string SYNC2000S6F1 = "SYNC2000-S6F1";
        internal const string SYNC2000S4R2 = "SYNC2000-S4R2";
        internal const string SYNC3000S16F2 = "SYNC3000 S16F2";
        internal const string SYNC3000S8R2 = "SYNC3000 S8R2";
        internal const string SYNC3000S8R3 = "SYNC3000 S8R3";
        internal const string SYNC3000S16R2 = "SYNC3000 S16R2";
        internal const string SYNC3000S16R4 = "SYNC3000 S16R4";
        internal const string SYNC4000KPDCx = "SYNC4000 KPDCx";
        internal const string SYNC4000 = "SYNC4000";
        internal const string SYNC3000S12R6X = "SYNC3000 S12R6X";
        internal const string SYNC2100S6R1 = "SYNC2100 S6R1";
        /// <summary>
        /// The KSGL constants use underscores, while the display names parsed in getConverterList
        /// use spaces ("KSGL M"). These are separate spellings and are not interchangeable.
        /// </summary>
        internal const string KSGL_M = "KSGL_M";
        internal const string KSGL_S = "KSGL_S";
        internal const string KSGLS1R1OEM = "KSGLS1R1OEM";
        internal const string KSGL_S2E = "KSGL_S2E";
        internal const string KSGL_P = "KSGL_P";
        internal const string KPG16 = "KPG16";
        internal const string KSGLS2R1OEM = "KSGLS2R1OEM";
        internal const string SYNC1000 = "SYNC1000";
        internal const string SYNC211 = "SYNC211";
        internal const string SYNC221 = "SYNC221";
        internal const string SYNC241 = "SYNC241";
        internal const string SYNC261 = "SYNC261";
        /// <summary>
        /// Several values carry a description after the model, e.g. "SYNC4011-Control Center
        /// Gateway", and the whole string is what gets compared.
        /// </summary>
        internal const string SYNC4000CCG = "SYNC4011-Control Center Gateway";
        internal const string SYNC4000PDC = "SYNC4000-PDC";
        internal const string SYNC4000Cloud = "SYNC4000-Cloud";
        internal const string SYNC4021M2MGateway = "SYNC4021-M2MGateway";
        internal const string SYNC3000S12R2 = "SYNC3000-S12R2";
        internal const string SYNC3000S12R6 = "SYNC3000-S12R6";
        internal const string SYNC3000S12R4 = "SYNC3000-S12R4";
        internal const string SYNC3000S12R6PDC = "SYNC3000-S12R6-PDC";
        internal const string SYNC3000S12R6M2MGateway = "SYNC3000-S12R6-M2MGateway";
        /// <summary>
        /// GetGatewayInterfaces compares modelName against these two values with ==. A caller must
        /// pass exactly "SYNC3000S12R4F1" or "SYNC3000S12R2F2" to reach the F1/F2 branch there.
        /// </summary>
        internal const string SYNC3000S12R4F1 = "SYNC3000S12R4F1";
        internal const string SYNC3000S12R2F2 = "SYNC3000S12R2F2";
        internal const string SYNC1711 = "SYNC1711-LT Metering Data Concentrator";
        internal const string SYNC1811 = "SYNC1811-Cellular Modem";
        internal const string SYNC2111 = "SYNC2111-Feeder RTU";
        internal const string SYNC2121 = "SYNC2121-Feeder RTU";
        internal const string SYNC2101 = "SYNC2101-Micro RTU";
        internal const string SYNC1911 = "SYNC1911-Field Area Router";
        internal const string SYNC941 = "SYNC941";
        internal const string SYNC943 = "SYNC943";
        /// <summary>
        /// This value contains a space and no model code, so only the exact text "Test Server"
        /// matches it.
        /// </summary>
        internal const string TESTSERVER = "Test Server";
        /// <summary>
        /// SYNC2111M2 and SYNC2111M3 use an en dash before "Feeder RTU", while the SYNC2101
        /// variants below use a plain hyphen. String equality is ordinal, so these characters are
        /// part of the match.
        /// </summary>
        internal const string SYNC2111M2 = "SYNC2111-M2 – Feeder RTU";
        internal const string SYNC2111M3 = "SYNC2111-M3 – Feeder RTU";
        internal const string SYNC2101M1 = "SYNC2101-M1 - Micro RTU";
        internal const string SYNC2101M2 = "SYNC2101-M2 - Micro RTU";
        internal const string SYNC2101M6 = "SYNC2101-M6 - Micro RTU";
        internal const string SYNC2101M7 = "SYNC2101-M7 - Micro RTU";

        /// <summary>
        /// Convert modelNo into Model name based on Model No and Variant number.
        /// </summary>
        /// <param name="modelNumber"></param>
        /// <returns></returns>
        internal static string GetGatewayModelName(int modelNumber)
        {
            // The name comes from GetDevModel's enum member, so 7 gives "SYNC3000S16R2" (the enum
            // member name), not one of the constant strings above.
            var modelName = GetDevModel(modelNumber);

            // Numbers with no model, such as 0, 1 or 21, come back as their digits, e.g. 21 gives
            // "21". The result is therefore never empty.
            if (modelName == ConverterList.NULL)
                return Convert.ToString(modelNumber);
            else
                return Convert.ToString(modelName);
        }

        /// <summary>
        /// To retrieve interface list of the selected Gateway.
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns>returns array of interface names in string literal format.</returns>
        internal static string[] GetGatewayInterfaces(string modelName, Parameter Eport = null)
        {
            // The chain is tried top to bottom and the first match wins. Names are compared either
            // against ConverterList.ToString() results or against literal strings, and a name that
            // matches nothing falls through to { "eth0" } at the end. Only SYNC3000S8R2 gets ixp
            // names. Unrelated models can share a list, e.g. KSGL_P, KPG16 and SYNC3000S16F2 all
            // give eth0 and eth1.
            if (modelName == ConverterList.SYNC3000S8R2.ToString())
                return new string[] { "ixp0" , "ixp1" };
            else if (modelName == "SYNC2000S4R2" || modelName == GatewayNames.SYNC261)
                return new string[] { "eth0", "eth1" };
            else if (modelName == ConverterList.KSGL_S.ToString() ||
                     modelName == "SYNC1000S2R1" ||
                     modelName == ConverterList.SYNC1000.ToString())
                return new string[] { "eth0" };
            else if (modelName == ConverterList.KSGL_M.ToString())
                return new string[] { "eth0" };
            else if (modelName == ConverterList.SYNC3000S16R2.ToString())
                return new string[] { "eth0", "eth1" };
            else if (modelName == "SYNC3000S16R4" || modelName == "SYNC3000S12R4")
                return new string[] { "eth0", "eth1", "eth2", "eth3" };
            else if (modelName == "SYNC2000S6R1" ||
                modelName == ConverterList.SYNC2100S6R1.ToString() ||
                modelName == ConverterList.SYNC2000S6F1.ToString() ||
                modelName == ConverterList.SYNC2000S2R1.ToString())
                return new string[] { "eth0" };
            else if (modelName == ConverterList.KSGLS1R1OEM.ToString())
                return new string[] { "eth0" };
            else if (modelName == "SYNC4000KPDCX")
                return new string[] { "eth0", "eth1" };
            else if (modelName == ConverterList.KSGL_P.ToString())
                return new string[] { "eth0", "eth1" };
            else if (modelName == ConverterList.KPG16.ToString())
                return new string[] { "eth0", "eth1" };
            else if (modelName == ConverterList.SYNC3000S16F2.ToString())
                return new string[] { "eth0", "eth1" };
            else if (modelName == ConverterList.KSGLS2R1OEM.ToString() ||
                modelName == "SYNC2000S2R1OEM" ||
                modelName == ConverterList.SYNC221.ToString())
                return new string[] { "eth0" };
            else if (modelName == "SYNC2000S4R1OEM" ||
                modelName == ConverterList.SYNC241.ToString())
                return new string[] { "eth0" };
            else if (modelName == "SYNC2000S1R1OEM" ||
                modelName == ConverterList.SYNC211.ToString())
                return new string[] { "eth0" };
            else if (modelName == "SYNC3000S12R6X")
                return new string[] { "eth0", "eth1", "eth2",
                                        "eth3", "eth4", "eth5"  };
            else if (modelName == "SYNC3000S8R3")
                return new string[] { "eth0", "eth1", "eth2"};
            else if (modelName == "SYNC4000CCG")
                return new string[] { "eth0", "eth1", "eth2", "eth3" };
            else if (modelName == "SYNC4000PDC" || modelName == ConverterList.SYNC4021M2MGateway.ToString())
            {
                // Starts as a one-element array so the fallback branch below has a slot to fill.
                string[] points = new string[1] { "" };
                // Eport carries the port count as text. When it is present and not "Not
                // Available", it must parse as an integer, and Convert.ToInt32 throws on anything
                // else. A count of 3 yields lan0, lan1 and lan2, and 0 yields an empty array.
                if (Eport != null && Eport.XmlInnerText != "Not Available")
                {
                    points = new string[Convert.ToInt32(Eport.XmlInnerText)];
                    for (int itr = 0; itr < Convert.ToInt32(Eport.XmlInnerText); itr++)
                    {
                        points[itr] = "lan" + itr;
                    }
                }
                else
                {
                    // Without a port count, the result is one blank entry " ", not an empty array
                    // and not "eth0".
                    points[0] = " ";
                }
                return points;
            }
            else if (modelName == "SYNC3000S12R6" || modelName == "SYNC3000S12R6PDC" || modelName == "SYNC3000S12R6M2MGateway")
                return new string[] { "eth0", "eth1", "eth2", "eth3", "eth4", "eth5" };
            else if (modelName == "SYNC3000S12R2")
                return new string[] { "eth0", "eth1" };
            else if (modelName == ConverterList.SYNC1711.ToString())
                return new string[] { "eth0" };
            else if (modelName == GatewayNames.SYNC3000S12R4F1 || modelName == GatewayNames.SYNC3000S12R2F2)
            {
                // For the two F-variants, the presence of a usable Eport adds ports: S12R4F1 gains
                // eth5 and S12R2F2 gains eth4 and eth5. Eport's value is only checked against "Not
                // Available", not parsed, and neither list contains eth1.
                if (Eport != null && Eport.XmlInnerText != "Not Available")
                {
                    // Only the two F-variants reach this branch, so one inner test always matches
                    // and they never fall through to the final default.
                    if (modelName == GatewayNames.SYNC3000S12R4F1)
                        return new string[] { "eth0", "eth2", "eth3", "eth4", "eth5" };
                    else if (modelName == GatewayNames.SYNC3000S12R2F2)
                        return new string[] { "eth0", "eth2", "eth4", "eth5" };
                }
                else
                {
                    if (modelName == GatewayNames.SYNC3000S12R4F1)
                        return new string[] { "eth0", "eth2", "eth3", "eth4" };
                    else if (modelName == GatewayNames.SYNC3000S12R2F2)
                        return new string[] { "eth0", "eth2"};
                }
            }
            // Default for any name not matched above, including null and the empty string.
            return new string[1] { "eth0" };
        }

        /// <summary>
        /// Maps a device-reported model number to a ConverterList value. Numbers without a case
        /// (such as 0, 21, 24 to 29, 32, 46, 47, 51, negatives or anything above 56) give
        /// ConverterList.NULL, and so does 1, which has its own case. GetModelNo is the inverse for
        /// every listed model, so a new number must be added to both switches.
        /// </summary>
        internal static ConverterList GetDevModel(int devModelNo)
        {
            ConverterList devModel = ConverterList.NULL;
            switch (devModelNo)
            {
                case 1: // 1-NextEdge
                    devModel = ConverterList.NULL;
                    break;
                // Each case's trailing comment repeats its number and model; keep them in step
                // with the matching case in GetModelNo when editing.
                case 2: //2-SYNC3000S8R2
                    devModel = ConverterList.SYNC3000S8R2;
                    break;
                case 3: //3-KSGL_P
                    devModel = ConverterList.KSGL_P;
                    break;
                case 4: //4-KSGL_S
                    devModel = ConverterList.KSGL_S;
                    break;
                case 5: //5-KSGL_M
                    devModel = ConverterList.KSGL_M;
                    break;
                case 6: //6-KPG16
                    devModel = ConverterList.KPG16;
                    break;
                case 7: //7-SYNC3000S16R2
                    devModel = ConverterList.SYNC3000S16R2;
                    break;
                case 8: //8-SYNC2000S4R2
                    devModel = ConverterList.SYNC2000S4R2;
                    break;
                case 9: //9-SYNC3000S16R4
                    devModel = ConverterList.SYNC3000S16R4;
                    break;
                case 10: //10-SYNC2000S6R1
                    devModel = ConverterList.SYNC2000S6R1;
                    break;
                case 11: //11-SYNC4000KPDCX
                    devModel = ConverterList.SYNC4000KPDCX;
                    break;
                case 12: //12-SYNC3000S16F2
                    devModel = ConverterList.SYNC3000S16F2;
                    break;
                case 13: //13-KSGLS1R1OEM
                    devModel = ConverterList.KSGLS1R1OEM;
                    break;
                case 14: //14-KSGLS2R1OEM
                    devModel = ConverterList.KSGLS2R1OEM;
                    break;
                case 15: //15-SYNC241
                    devModel = ConverterList.SYNC241;
                    break;
                case 16: //16-SYNC1000
                    devModel = ConverterList.SYNC1000;
                    break;
                case 17: //17-SYNC221
                    devModel = ConverterList.SYNC221;
                    break;
                case 18: //18-SYNC3000S12R6X
                    devModel = ConverterList.SYNC3000S12R6X;
                    break;
                case 19: //19-SYNC2100S6R1
                    devModel = ConverterList.SYNC2100S6R1;
                    break;
                case 20: //20-SYNC3000S8R3
                    devModel = ConverterList.SYNC3000S8R3;
                    break;
                // Here one number covers more than one hardware variant, as does 30 below. The
                // reverse switch maps the enum back to this single number.
                case 22: //22 - CrossBow Gateway(including S and M variant)
                    devModel = ConverterList.SYNC4000CCG;
                    break;
                case 23: //23 - SYNC211
                    devModel = ConverterList.SYNC211;
                    break;
                case 30: //30 - SYNC2111-M2/SYNC2111-M4
                    devModel = ConverterList.SYNC2111M2;
                    break;
                case 31: //31 - SYNC2111-M3
                    devModel = ConverterList.SYNC2111M3;
                    break;
                case 33: //33 - SYNC2101-M2
                    devModel = ConverterList.SYNC2101M2;
                    break;
                case 34: //34 - SYNC1711
                    devModel = ConverterList.SYNC1711;
                    break;
                case 35: //35 - SYNC3000S12R6
                    devModel = ConverterList.SYNC3000S12R6;
                    break;
                case 36: //36 - SYNC3000S12R4F1
                    devModel = ConverterList.SYNC3000S12R4F1;
                    break;
                case 37: //37 - SYNC3000S12R2F2
                    devModel = ConverterList.SYNC3000S12R2F2;
                    break;
                case 38: //38 - SYNC2000S2R1
                    devModel = ConverterList.SYNC2000S2R1;
                    break;
                case 39: //39 - SYNC2000S6F1
                    devModel = ConverterList.SYNC2000S6F1;
                    break;
                case 40: //40 - SYNC3000S12R4
                    devModel = ConverterList.SYNC3000S12R4;
                    break;
                case 41: //41 - SYNC3000S12R2
                    devModel = ConverterList.SYNC3000S12R2;
                    break;
                case 42: //42 - SYNC3000S12R6PDC
                    devModel = ConverterList.SYNC3000S12R6PDC;
                    break;
                case 43: //43 - SYNC3000S12R6M2MGateway
                    devModel = ConverterList.SYNC3000S12R6M2MGateway;
                    break;
                case 44: //44 - SYNC4021M2MGateway
                    devModel = ConverterList.SYNC4021M2MGateway;
                    break;
                case 45: //45 - SYNC4000PDC
                    devModel = ConverterList.SYNC4000PDC;
                    break;
                case 48: //48 - SYNC261
                    devModel = ConverterList.SYNC261;
                    break;
                case 49: //49 - SYNC4000Cloud
                    devModel = ConverterList.SYNC4000Cloud;
                    break;
                case 50: //50 - SYNC1911-Field Area Router
                    devModel = ConverterList.SYNC1911;
                    break;
                case 52: //52 - SYNC2101M1
                    devModel = ConverterList.SYNC2101M1;
                    break;
                case 53: //53 - SYNC2101M6
                    devModel = ConverterList.SYNC2101M6;
                    break;
                case 54: //54 - SYNC2101M7
                    devModel = ConverterList.SYNC2101M7;
                    break;
                case 55: //55 - SYNC941
                    devModel = ConverterList.SYNC941;
                    break;
                case 56: //56 - SYNC943
                    devModel = ConverterList.SYNC943;
                    break;
                default:
                    // Negative numbers and values past 56 also land here.
                    devModel = ConverterList.NULL; //0
                    break;
            }
            return devModel;
        }

        /// <summary>
        /// Inverse of GetDevModel: SYNC3000S12R6 gives 35, and GetDevModel(35) gives SYNC3000S12R6
        /// back. Values with no case return 0, which GetDevModel maps to NULL. These include NULL,
        /// SYNC1811, SYNC2101, SYNC2111, SYNC2121 and TestServer.
        /// </summary>
        internal static int GetModelNo(ConverterList devModel)
        {
            switch (devModel)
            {
                // Every number returned in this switch has a case in GetDevModel that maps back to
                // the same ConverterList value.
                case ConverterList.SYNC3000S8R2: //2-SYNC3000S8R2
                    return 2;
                case ConverterList.KSGL_P: //3-KSGL_P
                    return 3;
                case ConverterList.KSGL_S: //4-KSGL_S
                    return 4;
                case ConverterList.KSGL_M: //5-KSGL_M
                    return 5;
                case ConverterList.KPG16: //6-KPG16
                    return 6;
                case ConverterList.SYNC3000S16R2: //7-SYNC3000S16R2
                    return 7;
                case ConverterList.SYNC2000S4R2: //8-SYNC2000S4R2
                    return 8;
                case ConverterList.SYNC3000S16R4: //9-SYNC3000S16R4
                    return 9;
                case ConverterList.SYNC2000S6R1: //10-SYNC2000S6R1
                    return 10;
                case ConverterList.SYNC4000KPDCX: //11-SYNC4000KPDCX
                    return 11;
                case ConverterList.SYNC3000S16F2: //12-SYNC3000S16F2
                    return 12;
                case ConverterList.KSGLS1R1OEM: //13-KSGLS1R1OEM
                    return 13;
                case ConverterList.KSGLS2R1OEM: //14-KSGLS2R1OEM
                    return 14;
                case ConverterList.SYNC241: //15-SYNC241
                    return 15;
                case ConverterList.SYNC1000: //16-SYNC1000
                    return 16;
                case ConverterList.SYNC221: //17-SYNC221
                    return 17;
                case ConverterList.SYNC3000S12R6X: //18-SYNC3000S12R6X
                    return 18;
                case ConverterList.SYNC2100S6R1: //19-SYNC2100S6R1
                    return 19;
                case ConverterList.SYNC3000S8R3: //20-SYNC3000S8R3
                    return 20;
                case ConverterList.SYNC4000CCG: //22-CrossBow Gateway(including S and M variant)
                    return 22;
                case ConverterList.SYNC211: //23-SYNC211
                    return 23;
                case ConverterList.SYNC2111M2: //30-SYNC2111-M2/SYNC2111-M4
                    return 30;
                case ConverterList.SYNC2111M3: //31-SYNC2111-M3
                    return 31;
                case ConverterList.SYNC2101M2: //33-SYNC2101-M2
                    return 33;
                case ConverterList.SYNC1711: //34 - SYNC1711
                    return 34;
                case ConverterList.SYNC3000S12R6: //35 - SYNC3000S12R6
                    return 35;
                case ConverterList.SYNC3000S12R4F1: // 36 - SYNC3000S12R4F1
                    return 36;
                case ConverterList.SYNC3000S12R2F2: // 37 - SYNC3000S12R2F2
                    return 37;
                case ConverterList.SYNC2000S2R1: // 38 - SYNC2000S2R1
                    return 38;
                case ConverterList.SYNC2000S6F1: // 39 - SYNC2000S6F1
                    return 39;
                case ConverterList.SYNC3000S12R4: // 40 - SYNC3000S12R4
                    return 40;
                case ConverterList.SYNC3000S12R2: // 41 - SYNC3000S12R2
                    return 41;
                case ConverterList.SYNC3000S12R6PDC: // 42 - SYNC3000S12R6PDC
                    return 42;
                case ConverterList.SYNC3000S12R6M2MGateway: // 43 - SYNC3000S12R6M2MGateway
                    return 43;
                case ConverterList.SYNC4021M2MGateway: // 44 - SYNC4021M2MGateway
                    return 44;
                case ConverterList.SYNC4000PDC: // 45 - SYNC4000PDC
                    return 45;
                case ConverterList.SYNC261: // 48 - SYNC261
                    return 48;
                case ConverterList.SYNC4000Cloud: // 49 - SYNC4000Cloud
                    return 49;
                case ConverterList.SYNC1911: // 50 - SYNC1911-Field Area Router
                    return 50;
                case ConverterList.SYNC2101M1: // 52 - SYNC2101M1
                    return 52;
                case ConverterList.SYNC2101M6: // 53 - SYNC2101M6
                    return 53;
                case ConverterList.SYNC2101M7: // 54 - SYNC2101M7
                    return 54;
                case ConverterList.SYNC941: // 55 - SYNC941
                    return 55;
                case ConverterList.SYNC943: // 56 - SYNC943
                    return 56;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the bonding and redundancy interface names for the models that have them, keyed
        /// by model number rather than name. The S12R6 family gets two each of bond, hsr and prp.
        /// S12R4F1 gets one bond with two hsr and two prp, S12R2F2 gets one of each, and SYNC261
        /// gets only bond0.
        /// </summary>
        internal static string[] GetGatewayRedundantInterfaces(int modelNum)
        {
            // Each comparison calls GetModelNo, so the numbers matched are whatever that switch
            // assigns (35, 42 and 43 for this branch). Renumbering a model there changes the match
            // here.
            if (modelNum == GetModelNo(ConverterList.SYNC3000S12R6) ||
                modelNum == GetModelNo(ConverterList.SYNC3000S12R6PDC) ||
                modelNum == GetModelNo(ConverterList.SYNC3000S12R6M2MGateway))
            {
                return new string[] { "bond0", "bond1" ,"hsr0","hsr1","prp0","prp1"};
            }
            else if (modelNum == GetModelNo(ConverterList.SYNC3000S12R4F1))
            {
                return new string[] { "bond0", "hsr0", "hsr1", "prp0", "prp1" };
            }
            else if (modelNum == GetModelNo(ConverterList.SYNC3000S12R2F2))
            {
                return new string[] { "bond0", "hsr0", "prp0" };
            }
            else if (modelNum == GetModelNo(ConverterList.SYNC261))
            {
                return new string[] { "bond0" };
            }
            // Any other number, e.g. 7, returns null rather than an empty array, so callers must
            // test for null before iterating.
            return null;
        }
    }
}
