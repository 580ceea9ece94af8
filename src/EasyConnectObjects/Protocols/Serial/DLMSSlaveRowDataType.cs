/*
 * Keeps one fixed correspondence among eight row data types, linking each display label (such as
 * "Analog Input") to a numeric code string from "1" to "8" and to a BasicTypes value. GetGpcNumber
 * turns a label into its code, GetBasicType turns a code into a BasicTypes value, and the two
 * GetRowDataTypeList overloads build combo-box entries that pair label with code: all eight, or
 * only the one for a given basic type. All four methods repeat the same pairs, so adding or
 * renumbering a type means changing each of them together.
 */
using System;
using System.Collections;

using EasyConnect.GlobalData;
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class DLMSSlaveRowDataType
    {
        #region RowDataTypes
        internal const string DigitalInput = "Digital Input";
        internal const string DigitalOutput = "Digital Output";
        internal const string AnalogInput = "Analog Input";
        internal const string AnalogOutput = "Analog Output";
        internal const string StringInput = "String Input";
        internal const string StringOutput = "String Output";
        internal const string CompositeTypeInput = "Composite Input";
        internal const string CompositeTypeOutput = "Composite Output";
        #endregion


        /// <summary>
        /// Matches the label exactly, case included; any other text, null included, matches no case
        /// and leaves -1, so the result is "-1". Example: "String Output" gives "6".
        /// </summary>
        internal static String GetGpcNumber(String objectType)
        {
            int gpcNumber = -1;
            switch (objectType)
            {
                case DigitalInput:
                    gpcNumber = 1;
                    break;
                
                case DigitalOutput:
                    gpcNumber = 2;
                    break;
                
                case AnalogInput:
                    gpcNumber = 3;
                    break;
                
                case AnalogOutput:
                    gpcNumber = 4;
                    break;
                
                case StringInput:
                    gpcNumber = 5;
                    break;
                
                case StringOutput:
                    gpcNumber = 6;
                    break;

                case CompositeTypeInput:
                    gpcNumber = 7;
                    break;

                case CompositeTypeOutput:
                    gpcNumber = 8;
                    break;
            }
            // Returned as text because codes are handled as strings here, e.g. GetBasicType
            // switches on "1" to "8".
            return gpcNumber.ToString();
        }

        /// <summary>
        /// Return basic type of data
        /// </summary>
        /// <param name="gpc"></param>
        /// <returns></returns>
        internal static BasicTypes GetBasicType(string gpc)
        {
            // Reverse of GetGpcNumber: each code it returns maps back here, so "3" gives
            // ANALOG_INPUT, while "-1" or any unlisted code falls to BasicTypes.NULL.
            switch (gpc)
            {
                case "1":
                    return BasicTypes.DIGITAL_INPUT;
                case "3":
                    return BasicTypes.ANALOG_INPUT;
                case "2":
                    return BasicTypes.DIGITAL_OUTPUT;
                case "4":
                    return BasicTypes.ANALOG_OUTPUT;
                case "5":
                    return BasicTypes.STRING;
                case "6":
                    return BasicTypes.STRING_OUTPUT;
                case "7":
                    return BasicTypes.COMPOSITE_INPUT;
                case "8":
                    return BasicTypes.COMPOSITE_OUTPUT;
                default:
                    return BasicTypes.NULL;
            }

        }
        internal static ArrayList GetRowDataTypeList()
        {
            // Entries come in code order 1 through 8, and each pairs a display label with the same
            // code GetGpcNumber yields for it.
            return new ArrayList() { new ComboBoxRange(DigitalInput, "1"),
                                     new ComboBoxRange(DigitalOutput, "2"),
                                     new ComboBoxRange(AnalogInput, "3"),
                                     new ComboBoxRange(AnalogOutput, "4"), 
                                     new ComboBoxRange(StringInput, "5"),
                                     new ComboBoxRange(StringOutput, "6"),
                                     new ComboBoxRange(CompositeTypeInput, "7"),
                                     new ComboBoxRange(CompositeTypeOutput, "8")};
        }

        /// <summary>
        /// Return Combobox Range aginst BasicType
        /// </summary>
        /// <param name="basicType"></param>
        /// <returns></returns>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            // Holds at most one entry. A basic type outside the eight listed, such as
            // BasicTypes.NULL, leaves it empty, and CanMap in DLMSSlaveStation reads that count of
            // 0 as unmappable.
            ArrayList cbRange = new ArrayList();

            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    cbRange.Add(new ComboBoxRange(DigitalInput, "1"));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    cbRange.Add(new ComboBoxRange(DigitalOutput, "2"));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    cbRange.Add(new ComboBoxRange(AnalogInput, "3"));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    cbRange.Add(new ComboBoxRange(AnalogOutput, "4"));
                    break;
                case BasicTypes.STRING:
                    cbRange.Add(new ComboBoxRange(StringInput, "5"));
                    break;
                case BasicTypes.STRING_OUTPUT:
                    cbRange.Add(new ComboBoxRange(StringOutput, "6"));
                    break;
                case BasicTypes.COMPOSITE_INPUT:
                    cbRange.Add(new ComboBoxRange(CompositeTypeInput, "7"));
                    break;
                case BasicTypes.COMPOSITE_OUTPUT:
                    cbRange.Add(new ComboBoxRange(CompositeTypeOutput, "8"));
                    break;
            }
            return cbRange;
        }
    }
}
