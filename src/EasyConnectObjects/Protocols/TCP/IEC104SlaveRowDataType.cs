/*
 * Maps the row data type labels of the IEC_104_Slave protocol to two things: a numeric code
 * returned as a string, and a BasicTypes category. It also builds combo-box option lists from
 * those labels. GetBasicType and the BasicTypes overload of GetRowDataTypeList are inverses, so
 * every label listed for a category maps back to that category. The parameterless list offers only
 * the command labels, from both output categories. All lookups are static and keep no state
 * between calls.
 */
using System;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// The sixteen constants below are both the text shown in the combo boxes and the keys the
    /// switches match. The match is exact and case-sensitive, so changing a constant's text changes
    /// which input strings both lookups accept.
    /// </summary>
    class IEC104SlaveRowDataType
    {
        /// <summary>
        /// Declaration order follows the codes: the first constant gets code 1 and the last gets
        /// code 16.
        /// </summary>
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string StepPositionInfo = "Step Position Information";
        internal const string MeasuredValue_N = "Measured Value(N)";
        internal const string MeasuredValue_S = "Measured Value(S)";
        internal const string MeasuredValue_F = "Measured Value(F)";
        internal const string IntegratedTotals = "Integrated totals";
        internal const string BitstringOf32Bit = "Bitstring of 32 bit";
        internal const string Directory = "Directory";
        internal const string SingleCommands = "Single Commands";
        internal const string DoubleCommands = "Double Commands";
        internal const string RegulatingStepCommand = "Regulating Step Command";
        internal const string SetPointCommand_N = "Set Point Command(N)";
        internal const string SetPointCommand_S = "Set Point Command(S)";
        internal const string SetPointCommand_F = "Set Point Command(F)";
        internal const string SetPointCommand_B = "Set Point Command(B)";

        /// <summary>
        /// Resolves a label to its position code, for example "Directory" gives "9" and "Set Point
        /// Command(B)" gives "16". The result is returned as a string, not as an int.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            // The -1 is never returned, because every input without a matching case throws in the
            // default branch.
            int gpcNum = -1;
            switch (rowDataType)
            {
                case SingleIndications:
                    gpcNum = 1;
                    break;
                case DoubleIndications:
                    gpcNum = 2;
                    break;
                case StepPositionInfo:
                    gpcNum = 3;
                    break;
                case MeasuredValue_N:
                    gpcNum = 4;
                    break;
                case MeasuredValue_S:
                    gpcNum = 5;
                    break;
                case MeasuredValue_F:
                    gpcNum = 6;
                    break;
                case IntegratedTotals:
                    gpcNum = 7;
                    break;
                case BitstringOf32Bit:
                    gpcNum = 8;
                    break;
                case Directory:
                    gpcNum = 9;
                    break;
                case SingleCommands:
                    gpcNum = 10;
                    break;
                case DoubleCommands:
                    gpcNum = 11;
                    break;
                case RegulatingStepCommand:
                    gpcNum = 12;
                    break;
                case SetPointCommand_N:
                    gpcNum = 13;
                    break;
                case SetPointCommand_S:
                    gpcNum = 14;
                    break;
                case SetPointCommand_F:
                    gpcNum = 15;
                    break;
                case SetPointCommand_B:
                    gpcNum = 16;
                    break;
                // Any unknown label, including null, different letter case or extra spaces, lands
                // here. It raises a general Exception whose localized message names the label and
                // the IEC_104_Slave protocol.
                default:
                    throw new Exception(Resource.configured + " '" + rowDataType + "' " + Resource.valuein + " " + ProtocolList.getProtocolName("IEC_104_Slave") + " " + Resource.isnotdefined);
            }
            return gpcNum.ToString();
        }

        /// <summary>
        /// Groups labels into five categories. For example, "Integrated totals" gives ANALOG_INPUT,
        /// and "Regulating Step Command" gives DIGITAL_OUTPUT rather than an analog type.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;
            switch (rowDataType)
            {
                case SingleIndications:
                case DoubleIndications:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case StepPositionInfo:
                case MeasuredValue_N:
                case MeasuredValue_S:
                case MeasuredValue_F:
                case IntegratedTotals:
                case BitstringOf32Bit:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case Directory:
                    basicType = BasicTypes.DIRECTORY;
                    break;
                case SingleCommands:
                case DoubleCommands:
                case RegulatingStepCommand:
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case SetPointCommand_N:
                case SetPointCommand_S:
                case SetPointCommand_F:
                case SetPointCommand_B:
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                // An unknown label throws here, the same way GetGpcNumber does, so a caller gets
                // an exception instead of a default category.
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("IEC_104_Slave"));
            }
            return basicType;
        }

        /// <summary>
        /// Builds the labels that belong to one category, each wrapped in a new ComboBoxRange.
        /// Within a category the entries follow code order, so ANALOG_INPUT yields codes 3 to 8. If
        /// a new label is added, it must go here and in GetBasicType so the two stay consistent.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();
            // Unlike the string lookups, this switch has no default branch. A BasicTypes value
            // without a case returns an empty list instead of throwing.
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(SingleIndications));
                    rowDataTypeList.Add(new ComboBoxRange(DoubleIndications));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(StepPositionInfo));
                    rowDataTypeList.Add(new ComboBoxRange(MeasuredValue_N));
                    rowDataTypeList.Add(new ComboBoxRange(MeasuredValue_S));
                    rowDataTypeList.Add(new ComboBoxRange(MeasuredValue_F));
                    rowDataTypeList.Add(new ComboBoxRange(IntegratedTotals));
                    rowDataTypeList.Add(new ComboBoxRange(BitstringOf32Bit));
                    break;
                case BasicTypes.DIRECTORY:
                    rowDataTypeList.Add(new ComboBoxRange(Directory));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(SingleCommands));
                    rowDataTypeList.Add(new ComboBoxRange(DoubleCommands));
                    rowDataTypeList.Add(new ComboBoxRange(RegulatingStepCommand));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(SetPointCommand_N));
                    rowDataTypeList.Add(new ComboBoxRange(SetPointCommand_S));
                    rowDataTypeList.Add(new ComboBoxRange(SetPointCommand_F));
                    rowDataTypeList.Add(new ComboBoxRange(SetPointCommand_B));
                    break;
            }
            return rowDataTypeList;
        }
        
        /// <summary>
        /// Returns the DIGITAL_OUTPUT labels followed by the ANALOG_OUTPUT labels, which covers
        /// codes 10 through 16 in order. It is not filtered by category. Each call allocates new
        /// ComboBoxRange objects, so callers can change the list without affecting other calls.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList() { new ComboBoxRange(SingleCommands), new ComboBoxRange(DoubleCommands), new ComboBoxRange(RegulatingStepCommand), new ComboBoxRange(SetPointCommand_N), new ComboBoxRange(SetPointCommand_S), new ComboBoxRange(SetPointCommand_F), new ComboBoxRange(SetPointCommand_B) };
        }
    }
}
