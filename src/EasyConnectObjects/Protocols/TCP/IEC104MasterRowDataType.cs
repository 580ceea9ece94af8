/*
 * Maps fifteen IEC 104 master row data type display strings to a numeric code, to one of four
 * BasicTypes categories, and to ComboBoxRange lists for drop-downs. The string constants are the
 * only source of these names, and every switch and list matches on them, so all four methods must
 * be changed together when a type is added or renamed. GetBasicType and the filtered
 * GetRowDataTypeList group the types the same way, so a filtered list holds exactly the types that
 * map back to that category. Unknown strings throw, while an unknown category yields an empty
 * list.
 */
using System;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// Holds only constants and static methods, with no instance state.
    /// </summary>
    class IEC104MasterRowDataType
    {
        #region Master Row Data Types

        /// <summary>
        /// The switches below compare these texts exactly and case-sensitively, so a stored or
        /// selected value must match character for character, including the lowercase "t" in
        /// "Integrated totals" and "b" in "Bitstring of 32 bit".
        /// </summary>
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string StepPositionInformation = "Step Position Information";
        internal const string MeasuredValue_N = "Measured Value(N)";
        internal const string MeasuredValue_S = "Measured Value(S)";
        internal const string MeasuredValue_F = "Measured Value(F)";
        internal const string IntegratedTotals = "Integrated totals";
        internal const string BitstringOf32Bit = "Bitstring of 32 bit";
        internal const string SingleCommands = "Single Commands";
        internal const string DoubleCommands = "Double Commands";
        internal const string RegulatingStepCommand = "Regulating Step Command";
        internal const string SetPointCommand_N = "Set Point Command(N)";
        internal const string SetPointCommand_S = "Set Point Command(S)";
        internal const string SetPointCommand_F = "Set Point Command(F)";
        internal const string SetPointCommand_B = "Set Point Command(B)";
        #endregion

        #region API's
        /// <summary>
        /// Returns the code as a decimal string. For example, MeasuredValue_F gives "6" and
        /// SingleCommands gives "10". Input types take 1 to 8 and command types take 10 to 16, and
        /// no case yields 9.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            // The starting -1 is never returned, because every unmatched value, null included,
            // reaches the throwing default.
            int result = -1;
            switch (rowDataType)
            {
                case SingleIndications: result = 1; break;
                case DoubleIndications: result = 2; break;
                case StepPositionInformation: result = 3; break;
                case MeasuredValue_N: result = 4; break;
                case MeasuredValue_S: result = 5; break;
                case MeasuredValue_F: result = 6; break;
                case IntegratedTotals: result = 7; break;
                case BitstringOf32Bit: result = 8; break;
                case SingleCommands: result = 10; break;
                case DoubleCommands: result = 11; break;
                case RegulatingStepCommand: result = 12; break;
                case SetPointCommand_N: result = 13; break;
                case SetPointCommand_S: result = 14; break;
                case SetPointCommand_F: result = 15; break;
                case SetPointCommand_B: result = 16; break;
                // The message is assembled from Resource strings around the rejected value in
                // quotes.
                default: throw new Exception(Resource.configured + " '" + rowDataType + "' " + Resource.valuein + " " + ProtocolList.getProtocolName("IEC_103_Master") + " " + Resource.isnotdefined);
            }
            return result.ToString();
        }

        /// <summary>
        /// Groups indications as digital inputs, measured and counted values as analog inputs, the
        /// three command types as digital outputs, and set points as analog outputs.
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

                case StepPositionInformation:
                case MeasuredValue_N:
                case MeasuredValue_S:
                case MeasuredValue_F:
                case IntegratedTotals:
                case BitstringOf32Bit:
                   basicType = BasicTypes.ANALOG_INPUT;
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

                default: throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("IEC_103_Master"));
            }
            return basicType;
        }

        /// <summary>
        /// Builds a new list on every call, in the same order as the constants, so callers can
        /// change it without affecting later calls.
        /// </summary>
        internal static System.Collections.ArrayList GetRowDataTypeList()
        {
            return new System.Collections.ArrayList()
            {
                new ComboBoxRange(SingleIndications),
                new ComboBoxRange(DoubleIndications),
                new ComboBoxRange(StepPositionInformation),
                new ComboBoxRange(MeasuredValue_N),
                new ComboBoxRange(MeasuredValue_S),
                new ComboBoxRange(MeasuredValue_F),
                new ComboBoxRange(IntegratedTotals),
                new ComboBoxRange(BitstringOf32Bit),
                new ComboBoxRange(SingleCommands),
                new ComboBoxRange(DoubleCommands),
                new ComboBoxRange(RegulatingStepCommand),
                new ComboBoxRange(SetPointCommand_N),
                new ComboBoxRange(SetPointCommand_S),
                new ComboBoxRange(SetPointCommand_F),
                new ComboBoxRange(SetPointCommand_B)
            };
        }

        /// <summary>
        /// Returns only the types whose GetBasicType result equals basicType, in constant order.
        /// </summary>
        internal static System.Collections.ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // There is no default case, so any other BasicTypes value returns an empty list rather
            // than throwing.
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    list.Add(new ComboBoxRange(SingleIndications));
                    list.Add(new ComboBoxRange(DoubleIndications));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    list.Add(new ComboBoxRange(SingleCommands));
                    list.Add(new ComboBoxRange(DoubleCommands));
                    list.Add(new ComboBoxRange(RegulatingStepCommand));
                    break;

                case BasicTypes.ANALOG_INPUT:
                    list.Add(new ComboBoxRange(StepPositionInformation));
                    list.Add(new ComboBoxRange(MeasuredValue_N));
                    list.Add(new ComboBoxRange(MeasuredValue_S));
                    list.Add(new ComboBoxRange(MeasuredValue_F));
                    list.Add(new ComboBoxRange(IntegratedTotals));
                    list.Add(new ComboBoxRange(BitstringOf32Bit));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    list.Add(new ComboBoxRange(SetPointCommand_N));
                    list.Add(new ComboBoxRange(SetPointCommand_S));
                    list.Add(new ComboBoxRange(SetPointCommand_F));
                    list.Add(new ComboBoxRange(SetPointCommand_B));
                    break;
            }

            return list;
        }
        #endregion API's
    }
}
