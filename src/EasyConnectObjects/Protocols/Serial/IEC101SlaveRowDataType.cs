/*
 * Translates the IEC 101 slave's row data type display strings into group numbers and into the
 * program's basic I/O categories, and builds lists of those strings as GlobalData.ComboBoxRange
 * entries. The string constants are the only vocabulary all four methods share: the two lookups
 * switch on exact text, and the list builders wrap the same constants. GetBasicType and the
 * category overload of GetRowDataTypeList agree, so every string listed for a category maps back
 * to that category. The class holds no state, so calls can be made in any order.
 */
using System;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Holds only constants and static methods, so nothing is ever created from it.
    /// </summary>
    class IEC101SlaveRowDataType
    {
        #region Identifiers

        /// <summary>
        /// A string switch matches ordinally and is case sensitive, so editing any of these texts
        /// changes both what the lists show and which inputs the lookups accept.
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

        #endregion

        /// <summary>
        /// Gets the Gpc Number
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            // The -1 is never returned, because every unmatched input reaches the throwing default
            // branch.
            int gpcNumber = -1;
            // Numbers run from 1 to 16 in the order the constants are declared; for example
            // "Measured Value(F)" gives 6 and "Set Point Command(B)" gives 16.
            switch (rowDataType)
            {
                case SingleIndications:
                    gpcNumber = 1;
                    break;
                case DoubleIndications:
                    gpcNumber = 2;
                    break;
                case StepPositionInfo:
                    gpcNumber = 3;
                    break;
                case MeasuredValue_N:
                    gpcNumber = 4;
                    break;
                case MeasuredValue_S:
                    gpcNumber = 5;
                    break;
                case MeasuredValue_F:
                    gpcNumber = 6;
                    break;
                case IntegratedTotals:
                    gpcNumber = 7;
                    break;
                case BitstringOf32Bit:
                    gpcNumber = 8;
                    break;
                case Directory:
                    gpcNumber = 9;
                    break;
                case SingleCommands:
                    gpcNumber = 10;
                    break;
                case DoubleCommands:
                    gpcNumber = 11;
                    break;
                case RegulatingStepCommand:
                    gpcNumber = 12;
                    break;
                case SetPointCommand_N:
                    gpcNumber = 13;
                    break;
                case SetPointCommand_S:
                    gpcNumber = 14;
                    break;
                case SetPointCommand_F:
                    gpcNumber = 15;
                    break;
                case SetPointCommand_B:
                    gpcNumber = 16;
                    break;
                default:
                    // A null rowDataType also lands here, since no case matches null, and the
                    // concatenation then shows empty quotes. The protocol's display name is looked
                    // up by the key "IEC_101_Slave".
                    throw new Exception(Resource.configured + "'" + rowDataType + "'" + Resource.valuein + " " + GlobalData.ProtocolList.getProtocolName("IEC_101_Slave") + " " + Resource.isnotdefined);
            }
            // The number is returned as text, so "Set Point Command(N)" yields "13", not the
            // integer 13.
            return gpcNumber.ToString();
        }

        /// <summary>
        /// Gets the Basic Type of the Row Data type
        /// </summary>
        internal static GlobalData.BasicTypes GetBasicType(string rowDataType)
        {
            GlobalData.BasicTypes basicType;
            // Indications are digital inputs, while step positions, measured values, integrated
            // totals and 32 bit bitstrings all count as analog inputs. Commands split into digital
            // outputs and set points into analog outputs.
            switch (rowDataType)
            {
                case SingleIndications:
                case DoubleIndications:
                    basicType = GlobalData.BasicTypes.DIGITAL_INPUT;
                    break;
                case StepPositionInfo:
                case MeasuredValue_N:
                case MeasuredValue_S:
                case MeasuredValue_F:
                case IntegratedTotals:
                case BitstringOf32Bit:
                    basicType = GlobalData.BasicTypes.ANALOG_INPUT;
                    break;
                case Directory:
                    basicType = GlobalData.BasicTypes.DIRECTORY;
                    break;
                case SingleCommands:
                case DoubleCommands:
                case RegulatingStepCommand:
                    basicType = GlobalData.BasicTypes.DIGITAL_OUTPUT;
                    break;
                case SetPointCommand_N:
                case SetPointCommand_S:
                case SetPointCommand_F:
                case SetPointCommand_B:
                    basicType = GlobalData.BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    // As in GetGpcNumber, unknown or null input throws here rather than falling
                    // back to a default category.
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + GlobalData.ProtocolList.getProtocolName("IEC_101_Slave"));
                 }
            return basicType;
        }

        /// <summary>
        /// Gets the Row Datatype list.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(GlobalData.BasicTypes basicType)
        {
            // A new list is built on each call, so a caller may change the returned list without
            // affecting later calls.
            ArrayList rowDataTypeList = new ArrayList();
            // There is no default branch, so a basic type outside these five returns an empty list
            // instead of throwing, unlike the two lookups above.
            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_INPUT:
                    // Each category lists its strings in the same order as their group numbers, so
                    // DIGITAL_INPUT gives "Single Indications" (1) and then "Double Indications"
                    // (2).
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SingleIndications));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.DoubleIndications));
                    break;
                case GlobalData.BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.StepPositionInfo));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.MeasuredValue_N));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.MeasuredValue_S));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.MeasuredValue_F));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.IntegratedTotals));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.BitstringOf32Bit));
                    break;
                case GlobalData.BasicTypes.DIRECTORY:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.Directory));
                    break;
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SingleCommands));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.DoubleCommands));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.RegulatingStepCommand));
                    break;
                // Every one of the four set point variants maps back to ANALOG_OUTPUT in
                // GetBasicType, which keeps the two methods consistent.
                case GlobalData.BasicTypes.ANALOG_OUTPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SetPointCommand_N));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SetPointCommand_S));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SetPointCommand_F));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SetPointCommand_B));
                    break;
            }
            return rowDataTypeList;
        }

        /// <summary>
        /// Returns only the seven command strings, the DIGITAL_OUTPUT list followed by the
        /// ANALOG_OUTPUT list in the same order, with no input or directory types. Like the other
        /// overload, it builds a fresh list on each call.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            // The entries run in group number order from 10 ("Single Commands") to 16 ("Set Point
            // Command(B)").
            return new ArrayList
            {
                  new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SingleCommands),
                  new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.DoubleCommands),
                  new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.RegulatingStepCommand),
                  new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SetPointCommand_N),
                  new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SetPointCommand_S),
                  new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SetPointCommand_F),
                  new GlobalData.ComboBoxRange(IEC101SlaveRowDataType.SetPointCommand_B)
            };
        }
    }
}
