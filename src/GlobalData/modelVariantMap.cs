/*
 * Converts between three forms of gateway identity: ConverterList values, short variant codes such
 * as "S-2000M2", and display names such as "SYNC2000-M2". getModelVariant and getModelName are
 * mirror switches over the variant codes. getConverterList parses display names, many-to-one, into
 * ConverterList values. getLatestConvName looks a value up in ApplicationData.updatedConvList to
 * get its key. When nothing matches, each returns an empty string or ConverterList.NULL instead of
 * throwing.
 */
namespace EasyConnect.GlobalData
{
    static class modelVariantMap
    {
        /// <summary>
        /// Maps a ConverterList value to its variant code. Only the 18 models listed have one; any
        /// other value, NULL included, falls out of the switch and returns the empty string set
        /// beforehand.
        /// </summary>
        internal static string getModelVariant(ConverterList convList)
        {
            string modelVariant = string.Empty;
            switch (convList)
            {
                case ConverterList.SYNC221:
                    // Codes follow the display names parsed by getConverterList with the dash
                    // moved, e.g. "S-221M1" here corresponds to "SYNC221-M1" there.
                    modelVariant = "S-221M1";
                    break;
                case ConverterList.SYNC241:
                    modelVariant = "S-241M1";
                    break;
                case ConverterList.SYNC261:
                    modelVariant = "S-261M1";
                    break;
                case ConverterList.SYNC941:
                    modelVariant = "S-941M2";
                    break;
                case ConverterList.SYNC943:
                    modelVariant = "S-943M2";
                    break;
                case ConverterList.SYNC1811:
                    modelVariant = "S-1811M1";
                    break;
                case ConverterList.SYNC1911:
                    modelVariant = "S-1911M1";
                    break;
                case ConverterList.SYNC211:
                    modelVariant = "S-211M1";
                    break;
                case ConverterList.SYNC2000S2R1:
                    modelVariant = "S-2000M1";
                    break;
                case ConverterList.SYNC2000S6R1:
                    modelVariant = "S-2000M2";
                    break;
                case ConverterList.SYNC2000S4R2:
                    modelVariant = "S-2000M3";
                    break;
                case ConverterList.SYNC2000S6F1:
                    modelVariant = "S-2000M4";
                    break;
                // The SYNC3000 codes are not in case order: M1 is S12R2, M2 is S12R4, M3 is S12R6
                // and M12 is S12R2F2. Check both switches together when adding one.
                case ConverterList.SYNC3000S12R6:
                    modelVariant = "S-3000M3";
                    break;
                case ConverterList.SYNC3000S12R4:
                    modelVariant = "S-3000M2";
                    break;
                case ConverterList.SYNC3000S12R2:
                    modelVariant = "S-3000M1";
                    break;
                case ConverterList.SYNC3000S12R2F2:
                    modelVariant = "S-3000M12";
                    break;
                case ConverterList.SYNC2101:
                    modelVariant = "S-2101M1";
                    break;
                case ConverterList.SYNC2111:
                    modelVariant = "S-2111M1";
                    break;
            }
            return modelVariant;

        }
        /// <summary>
        /// Reverse of getModelVariant: it takes a variant code and returns the ConverterList member
        /// name as text, e.g. "S-2000M3" gives "SYNC2000S4R2". The match is exact and
        /// case-sensitive. There is no case for "S-3000M12", so that code returns an empty string,
        /// as do any unknown code and null.
        /// </summary>
        internal static string getModelName(string convList)
        {
            string modelVariant = string.Empty;
            switch (convList)
            {
                case "S-221M1":
                    // ToString on an enum gives the member name, so the result reads "SYNC221",
                    // not the variant code.
                    modelVariant = ConverterList.SYNC221.ToString();
                    break;
                case "S-241M1":
                    modelVariant = ConverterList.SYNC241.ToString();
                    break;
                case "S-261M1":
                    modelVariant = ConverterList.SYNC261.ToString();
                    break;
                case "S-941M2":
                    modelVariant = ConverterList.SYNC941.ToString();
                    break;
                case "S-943M2":
                    modelVariant = ConverterList.SYNC943.ToString();
                    break;
                case "S-1811M1":
                    modelVariant = ConverterList.SYNC1811.ToString();
                    break;
                case "S-1911M1":
                    modelVariant = ConverterList.SYNC1911.ToString();
                    break;
                case "S-211M1":
                    modelVariant = ConverterList.SYNC211.ToString();
                    break;
                case "S-2000M1":
                    modelVariant = ConverterList.SYNC2000S2R1.ToString();
                    break;
                case "S-2000M2":
                    modelVariant = ConverterList.SYNC2000S6R1.ToString();
                    break;
                case "S-2000M3":
                    modelVariant = ConverterList.SYNC2000S4R2.ToString();
                    break;
                case "S-2000M4":
                    modelVariant = ConverterList.SYNC2000S6F1.ToString();
                    break;
                case "S-3000M3":
                    modelVariant = ConverterList.SYNC3000S12R6.ToString();
                    break;
                case "S-3000M2":
                    modelVariant = ConverterList.SYNC3000S12R4.ToString();
                    break;
                case "S-3000M1":
                    modelVariant = ConverterList.SYNC3000S12R2.ToString();
                    break;
                case "S-2101M1":
                    modelVariant = ConverterList.SYNC2101.ToString();
                    break;
                case "S-2111M1":
                    modelVariant = ConverterList.SYNC2111.ToString();
                    break;
            }
            return modelVariant;

        }
        /// <summary>
        /// Parses a display name into a ConverterList value by exact, case-sensitive string match;
        /// unmatched input, null included, leaves ConverterList.NULL. Several spellings can share
        /// one target: the four single-variant SYNC241 names and the combined "SYNC241-M1/M2/M4"
        /// all give SYNC241.
        /// </summary>
        internal static ConverterList getConverterList(string convList)
        {
            ConverterList convName = ConverterList.NULL;
            switch (convList)
            {
                case "SYNC211-M1":
                    convName = ConverterList.SYNC211;
                    break;
                case "SYNC221-M1":
                    convName = ConverterList.SYNC221;
                    break;
                case "SYNC241-M1":
                case "SYNC241-M2":
                case "SYNC241-M3":
                case "SYNC241-M4":
				case "SYNC241-M1/M2/M4":
                    convName = ConverterList.SYNC241;
                    break;
                case "SYNC261-M1/M2":
                    convName = ConverterList.SYNC261;
                    break;
                case "SYNC941-M2":
                    convName = ConverterList.SYNC941;
                    break;
                case "SYNC943-M2":
                    convName = ConverterList.SYNC943;
                    break;
                // Both the M3 and the Field Gateway spelling resolve to SYNC1811, so going from a
                // value back to a single display name is not unique.
                case "SYNC1811-M3":
                case "SYNC1811-M1(Field Gateway)":
                    convName = ConverterList.SYNC1811;
                    break;
                case "SYNC1911-Field Area Router":
                case "SYNC1911-M1":
                    convName = ConverterList.SYNC1911;
                    break;
                // The SYNC2000 and SYNC3000 suffixes line up with the codes in getModelVariant:
                // "SYNC2000-M2" here and "S-2000M2" there both stand for SYNC2000S6R1.
                case "SYNC2000-M1":
                    convName = ConverterList.SYNC2000S2R1;
                    break;
                case "SYNC2000-M2":
                    convName = ConverterList.SYNC2000S6R1;
                    break;
                case "SYNC2000-M3":
                    convName = ConverterList.SYNC2000S4R2;
                    break;
                case "SYNC2000-M4":
                    convName = ConverterList.SYNC2000S6F1;
                    break;
                case "SYNC2101-Micro RTU":
                    convName = ConverterList.SYNC2101;
                    break;
                case "SYNC2111-Feeder RTU":
                    convName = ConverterList.SYNC2111;
                    break;
                case "SYNC2121-Feeder RTU":
                    convName = ConverterList.SYNC2121;
                    break;
                case "SYNC3000-M3":
                    convName = ConverterList.SYNC3000S12R6;
                    break;
                case "SYNC3000-M2":
                    convName = ConverterList.SYNC3000S12R4;
                    break;
                case "SYNC3000-M1":
                    convName = ConverterList.SYNC3000S12R2;
                    break;
                case "SYNC3000-M12":
                    convName = ConverterList.SYNC3000S12R2F2;
                    break;
                // "SYNC4000-M1/M2" resolves to SYNC4000CCG and "SYNC4000-M3" to TestServer. These
                // exact strings are what the input must contain.
                case "SYNC4000-M1/M2":
                    convName = ConverterList.SYNC4000CCG;
                    break;
                case "SYNC4000-M3":
                    convName = ConverterList.TestServer;
                    break;
                case "SYNC2101-M1":
                    convName = ConverterList.SYNC2101M1;
                    break;
                case "SYNC2101-M2":
                    convName = ConverterList.SYNC2101M2;
                    break;
                case "SYNC2101-M6":
                    convName = ConverterList.SYNC2101M6;
                    break;
                case "SYNC2101-M7":
                    convName = ConverterList.SYNC2101M7;
                    break;
                case "SYNC2111-M2":
                    convName = ConverterList.SYNC2111M2;
                    break;
                case "SYNC2111-M3":
                    convName = ConverterList.SYNC2111M3;
                    break;
                // From here on, the names use the full model string (e.g. "SYNC3000-S8R2") instead
                // of an M suffix. The KSGL entries use a space where the enum names use an
                // underscore or nothing.
                case "SYNC1000":
                    convName = ConverterList.SYNC1000;
                    break;
				case "SYNC1711":
                case "SYNC1711-LT Metering Data Concentrator":
                    convName = ConverterList.SYNC1711;
                    break;
                case "SYNC3000-S8R2":
                    convName = ConverterList.SYNC3000S8R2;
                    break;
				 case "SYNC3000-S8R3":
                    convName = ConverterList.SYNC3000S8R3;
                    break;
                case "SYNC3000-S16R4":
                    convName = ConverterList.SYNC3000S16R4;
                    break;
				case "SYNC3000-S16R2":
                    convName = ConverterList.SYNC3000S16R2;
                    break;
				case "SYNC3000-S16F2":
                    convName = ConverterList.SYNC3000S16F2;
                    break;
                case "SYNC3000-S12R4F1":
                    convName = ConverterList.SYNC3000S12R4F1;
                    break;
                case "SYNC3000-S12R6X":
                    convName = ConverterList.SYNC3000S12R6X;
                    break;
                case "SYNC4000-PDCX":
                    convName = ConverterList.SYNC4000KPDCX;
                    break;
                case "SYNC4000-Cloud":
                    convName = ConverterList.SYNC4000Cloud;
                    break;
                case "SYNC2100-S6R1":
                    convName = ConverterList.SYNC2100S6R1;
                    break;
				case "KSGL M":
                    convName = ConverterList.KSGL_M;
                    break;
				case "KSGL P":
                    convName = ConverterList.KSGL_P;
                    break;
				case "KSGL S":
                    convName = ConverterList.KSGL_S;
                    break;
				case "KSGL S1R1OEM":
                    convName = ConverterList.KSGLS1R1OEM;
                    break;
				case "KSGL S2R1OEM":
                    convName = ConverterList.KSGLS2R1OEM;
                    break;
				case "KPG16":
                    convName = ConverterList.KPG16;
                    break;
            }
            return convName;
        }

        /// <summary>
        /// Finds the key in ApplicationData.updatedConvList whose value's ToString equals convList
        /// exactly. The loop stops at the first match in the collection's enumeration order, so if
        /// two keys share a value, only one is returned. With no match, or an empty collection, the
        /// result is an empty string.
        /// </summary>
        internal static string getLatestConvName(string convList)
        {
            string convName = string.Empty;
            // This reads shared application state, so the result depends on what updatedConvList
            // holds at the moment of the call.
            foreach (var convrtList in ApplicationData.updatedConvList)
            {
                // ToString lets convList be compared as text whatever type the stored values have.
                if ((convrtList.Value).ToString() == convList)
                {
                    convName = convrtList.Key;
                    break;
                }
            }

            return convName;
        }

    }
}
