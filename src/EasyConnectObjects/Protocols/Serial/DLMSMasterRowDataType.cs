/*
 * Translates DLMS master row data types between three forms: the display string shown in a combo
 * box, a numeric code string, and the BasicTypes enum value. GetGpcNumber goes from display string
 * to code, while getType and GetBasicType go from a code back to a string or an enum value. The
 * GetRowDataTypeList overloads build ComboBoxRange lists that pair each display string with its
 * code. The codes have to agree across all five methods, because a code written by one method is
 * read by another.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System.Collections;
    using GlobalData;

    internal class DLMSMasterRowDataType
    {
        /// <summary>
        /// These display strings serve both as switch labels and as combo box text, so editing one
        /// changes which codes it matches.
        /// </summary>
        internal const string DigitalInput = "Digital Input";
        internal const string DigitalOutput = "Digital Output";
        internal const string AnalogInput = "Analog Input";
        internal const string AnalogOutput = "Analog Output";
        internal const string StringInput = "String Input";
        internal const string StringOutput = "String Output";
        internal const string CompositeTypeInput = "Composite Input";
        /// <summary>
        /// Event Profile maps to code 9 in GetGpcNumber, but neither list builder offers it, and
        /// code 9 maps back to Composite Input.
        /// </summary>
        internal const string EventProfile = "Event Profile";

        /// <summary>
        /// Returns the code as a string. Any input that matches no case, null included, keeps the
        /// -1 default, so the result is "-1". Code 8 is never produced.
        /// </summary>
        internal static string GetGpcNumber(string objectType)
        {
            int number = -1;
            switch (objectType)
            {
                case DLMSMasterRowDataType.DigitalInput:
                    number = 1;
                    break;
                case DLMSMasterRowDataType.DigitalOutput:
                    number = 2;
                    break;
                case DLMSMasterRowDataType.AnalogInput:
                    number = 3;
                    break;
                case DLMSMasterRowDataType.AnalogOutput:
                    number = 4;
                    break;
                case DLMSMasterRowDataType.StringInput:
                    number = 5;
                    break;
                case DLMSMasterRowDataType.StringOutput:
                    number = 6;
                    break;
                case DLMSMasterRowDataType.CompositeTypeInput:
                    number = 7;
                    break;
                case DLMSMasterRowDataType.EventProfile:
                    number = 9;
                    break;
            }
            return number.ToString();
        }


        /// <summary>
        /// Reverses GetGpcNumber, except that codes "7" and "9" both give Composite Input, so Event
        /// Profile becomes "9" and then Composite Input rather than round-tripping. Unknown codes,
        /// including the "-1" from GetGpcNumber, return an empty string.
        /// </summary>
        internal static string getType(string gpc)
        {
            string strType = string.Empty;
            switch (gpc)
            {
                case "1":
                    strType = DigitalInput;
                    break;
                case "3":
                    strType = AnalogInput;
                    break;
                case "2":
                    strType = DigitalOutput;
                    break;
                case "4":
                    strType = AnalogOutput;
                    break;
                case "5":
                    strType = StringInput;
                    break;
                case "6":
                    strType = StringOutput;
                    break;
                case "7":
                case "9":
                    strType = CompositeTypeInput;
                    break;
                default:
                    strType = "";
                    break;
            }
            return strType;
        }

        /// <summary>
        /// Uses the same code table as getType but returns BasicTypes. Codes "7" and "9" both give
        /// COMPOSITE_INPUT, and unmatched codes such as "-1" give BasicTypes.NULL.
        /// </summary>
        internal static BasicTypes GetBasicType(string IC, string gpc)
        {
            BasicTypes basicType;
            switch (gpc)
            {

                case "1":
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case "3":
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case "2":
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case "4":
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                case "5":
                    basicType = BasicTypes.STRING;
                    break;
                case "6":
                    basicType = BasicTypes.STRING_OUTPUT;
                    break;
                case "7":
                case "9":
                    basicType = BasicTypes.COMPOSITE_INPUT;
                    break;
                default:
                    basicType = BasicTypes.NULL;
                    break;
            }
            return basicType;
        }

        /// <summary>
        /// Builds a new list of seven entries in code order "1" to "7" on each call, so a caller
        /// that changes the list does not affect other callers. Event Profile is not among the
        /// entries.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            ArrayList rowDataTypeList = new ArrayList
    {
     new ComboBoxRange(DigitalInput, "1"),
     new ComboBoxRange(DigitalOutput, "2"),
     new ComboBoxRange(AnalogInput, "3"),
     new ComboBoxRange(AnalogOutput, "4"),
     new ComboBoxRange(StringInput, "5"),
     new ComboBoxRange(StringOutput, "6"),
     new ComboBoxRange(CompositeTypeInput, "7")
    };            
            return rowDataTypeList;
        }

        /// <summary>
        /// Narrows the choice to the one entry whose code GetBasicType maps back to basicType; for
        /// example, BasicTypes.STRING gives only (String Input, "5"). Any other value, NULL
        /// included, returns an empty list.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(DigitalInput, "1"));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(DigitalOutput, "2"));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(AnalogInput, "3"));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(AnalogOutput, "4"));
                    break;
                case BasicTypes.STRING:
                    rowDataTypeList.Add(new ComboBoxRange(StringInput, "5"));
                    break;
                case BasicTypes.STRING_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(StringOutput, "6"));
                    break;
                case BasicTypes.COMPOSITE_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(CompositeTypeInput, "7"));
                    break;
        }
    return rowDataTypeList;
}
}
}
