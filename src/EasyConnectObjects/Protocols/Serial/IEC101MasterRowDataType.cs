/*
 * Maps the sixteen IEC_101_Master row data type names to GPC numbers and to basic I/O categories,
 * and builds combo-box lists of those names. Two classes in two namespaces hold the same constants
 * and give the same mapping. The number of a name is its position in the declaration order, 1 to
 * 16, and the names are grouped into five basic types. A name outside the sixteen makes the
 * lookups throw, while an unhandled basic type yields an empty list. Adding a type means updating
 * the constant, both switches and both lists in each class together.
 */
using System;
using System.Collections;
using log4net;
using EasyConnect.GlobalData;



namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// The constants serve both as the text shown in combo boxes and as the switch labels below. A
    /// caller's string must therefore match them exactly, including case, spaces and parentheses.
    /// </summary>
    class IEC101MasterRowDataType
    {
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
        /// Returns the type's position in the declaration order as a string. For example, "Measured
        /// Value(F)" returns "6" and "Set Point Command(B)" returns "16".
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            switch (rowDataType)
            {
                case SingleIndications: return "1";
                case DoubleIndications: return "2";
                case StepPositionInfo: return "3";
                case MeasuredValue_N: return "4";
                case MeasuredValue_S: return "5";
                case MeasuredValue_F: return "6";
                case IntegratedTotals: return "7";
                case BitstringOf32Bit: return "8";
                case Directory: return "9";
                case SingleCommands: return "10";
                case DoubleCommands: return "11";
                case RegulatingStepCommand: return "12";
                case SetPointCommand_N: return "13";
                case SetPointCommand_S: return "14";
                case SetPointCommand_F: return "15";
                case SetPointCommand_B: return "16";
                default:
                    // Any other string reaches this branch and throws. A null argument matches no
                    // case label and throws too, with the message built from resource texts and
                    // the protocol name.
                    throw new Exception(Resource.configured + " '" + rowDataType + "' " + Resource.valuein + ProtocolList.getProtocolName("IEC_101_Master") + " " + Resource.isnotdefined);
            }
        }

        /// <summary>
        /// Sorts the sixteen names into five groups: two digital inputs, six analog inputs, one
        /// directory, three digital outputs and four analog outputs. For example, "Integrated
        /// totals" gives ANALOG_INPUT. An unknown name throws instead of returning a default.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            switch (rowDataType)
            {
                case SingleIndications:
                case DoubleIndications:
                    return BasicTypes.DIGITAL_INPUT;
                case StepPositionInfo:
                case MeasuredValue_N:
                case MeasuredValue_S:
                case MeasuredValue_F:
                case IntegratedTotals:
                case BitstringOf32Bit:
                    return BasicTypes.ANALOG_INPUT;
                case Directory:
                    return BasicTypes.DIRECTORY;
                case SingleCommands:
                case DoubleCommands:
                case RegulatingStepCommand:
                    return BasicTypes.DIGITAL_OUTPUT;
                case SetPointCommand_N:
                case SetPointCommand_S:
                case SetPointCommand_F:
                case SetPointCommand_B:
                    return BasicTypes.ANALOG_OUTPUT;
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("IEC_101_Master"));
            }
        }

        internal static ArrayList GetRowDataTypeList()
        {
            // The array lists every constant in GPC-number order, so the combo box shows the types
            // in the same order as numbers 1 to 16.
            var allTypes = new[]
            {
                SingleIndications, DoubleIndications, StepPositionInfo, MeasuredValue_N,
                MeasuredValue_S, MeasuredValue_F, IntegratedTotals, BitstringOf32Bit,
                Directory, SingleCommands, DoubleCommands, RegulatingStepCommand,
                SetPointCommand_N, SetPointCommand_S, SetPointCommand_F, SetPointCommand_B
            };

            // A new ArrayList with new ComboBoxRange objects is built on every call, so a caller
            // can change the returned list without affecting other callers.
            var list = new ArrayList();
            foreach (var typeName in allTypes)
            {
                list.Add(new ComboBoxRange(typeName));
            }
            return list;
        }

        /// <summary>
        /// Returns the names that GetBasicType maps to the given basic type, in GPC order. Joining
        /// the results for DIGITAL_INPUT, ANALOG_INPUT, DIRECTORY, DIGITAL_OUTPUT and
        /// ANALOG_OUTPUT, in that order, gives exactly the full list above. For example,
        /// DIGITAL_OUTPUT gives three entries.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            string[] typeNames;
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    typeNames = new[] { SingleIndications, DoubleIndications };
                    break;
                case BasicTypes.ANALOG_INPUT:
                    typeNames = new[] { StepPositionInfo, MeasuredValue_N, MeasuredValue_S, MeasuredValue_F, IntegratedTotals, BitstringOf32Bit };
                    break;
                case BasicTypes.DIRECTORY:
                    typeNames = new[] { Directory };
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    typeNames = new[] { SingleCommands, DoubleCommands, RegulatingStepCommand };
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    typeNames = new[] { SetPointCommand_N, SetPointCommand_S, SetPointCommand_F, SetPointCommand_B };
                    break;
                default:
                    // Any other basic type gets an empty list instead of an exception, unlike the
                    // two lookup methods.
                    typeNames = new string[0];
                    break;
            }

            var list = new ArrayList();
            foreach (var typeName in typeNames)
            {
                list.Add(new ComboBoxRange(typeName));
            }
            return list;
        }
    }
}

namespace EasyConnect.EasyConnectObjects.Protocols.Serial.IEC101Master
{
    /// <summary>
    /// Holds the same sixteen strings and the same number and category mapping as
    /// IEC101MasterRowDataType, but its members are public. The values have to stay identical in
    /// both classes, or the two classes would give different answers for the same name.
    /// </summary>
    class RowDataType
    {
        public const string SingleIndications = "Single Indications";
        public const string DoubleIndications = "Double Indications";
        public const string StepPositionInfo = "Step Position Information";
        public const string MeasuredValue_N = "Measured Value(N)";
        public const string MeasuredValue_S = "Measured Value(S)";
        public const string MeasuredValue_F = "Measured Value(F)";
        public const string IntegratedTotals = "Integrated totals";
        public const string BitstringOf32Bit = "Bitstring of 32 bit";
        public const string Directory = "Directory";
        public const string SingleCommands = "Single Commands";
        public const string DoubleCommands = "Double Commands";
        public const string RegulatingStepCommand = "Regulating Step Command";
        public const string SetPointCommand_N = "Set Point Command(N)";
        public const string SetPointCommand_S = "Set Point Command(S)";
        public const string SetPointCommand_F = "Set Point Command(F)";
        public const string SetPointCommand_B = "Set Point Command(B)";
                
        /// <summary>
        /// Returns the same numbers as IEC101MasterRowDataType.GetGpcNumber. It assigns an int in
        /// the switch and converts it once at the end, and an unknown name throws with a different
        /// resource message.
        /// </summary>
        public static string GetGpcNumber(string rowDataType)
        {
            // This -1 is never returned: every case assigns a number from 1 to 16, and the default
            // case throws.
            int number = -1;
            switch (rowDataType)
            {
                case SingleIndications:
                    number = 1;
                    break;
                case DoubleIndications:
                    number = 2;
                    break;
                case StepPositionInfo:
                    number = 3;
                    break;
                case MeasuredValue_N:
                    number = 4;
                    break;
                case MeasuredValue_S:
                    number = 5;
                    break;
                case MeasuredValue_F:
                    number = 6;
                    break;
                case IntegratedTotals:
                    number = 7;
                    break;
                case BitstringOf32Bit:
                    number = 8;
                    break;
                case Directory:
                    number = 9;
                    break;
                case SingleCommands:
                    number = 10;
                    break;
                case DoubleCommands:
                    number = 11;
                    break;
                case RegulatingStepCommand:
                    number = 12;
                    break;
                case SetPointCommand_N:
                    number = 13;
                    break;
                case SetPointCommand_S:
                    number = 14;
                    break;
                case SetPointCommand_F:
                    number = 15;
                    break;
                case SetPointCommand_B:
                    number = 16;
                    break;
                default:
                    throw new Exception(Resource.gpcnumbernotdefinedfor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("IEC_101_Master"));
            }

            // The int becomes its decimal text, so Set Point Command(N) gives "13".
            return number.ToString();
        }

        public static BasicTypes GetBasicType(string rowDataType)
        {
            // The variable is left unassigned here. The compiler accepts it because every case
            // assigns it and the default case throws.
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
                default:
                    throw new Exception(Resource.findnobasictypefor + " "+rowDataType+" "+Resource.in1+" " +ProtocolList.getProtocolName("IEC_101_Master"));
            }
            return basicType;
        }

        public static ArrayList GetRowDataTypeList()
        {
            // The collection initializer adds the sixteen entries in GPC order. The comma after
            // the last entry is allowed by C#.
            return new ArrayList()
            {
                new ComboBoxRange(SingleIndications),
                new ComboBoxRange(DoubleIndications),   
                new ComboBoxRange(StepPositionInfo), 
                new ComboBoxRange(MeasuredValue_N),  
                new ComboBoxRange(MeasuredValue_S),
                new ComboBoxRange(MeasuredValue_F),
                new ComboBoxRange(IntegratedTotals),
                new ComboBoxRange(BitstringOf32Bit),
                new ComboBoxRange(Directory),
                new ComboBoxRange(SingleCommands),  
                new ComboBoxRange(DoubleCommands), 
                new ComboBoxRange(RegulatingStepCommand),
                new ComboBoxRange(SetPointCommand_N), 
                new ComboBoxRange(SetPointCommand_S),    
                new ComboBoxRange(SetPointCommand_F),   
                new ComboBoxRange(SetPointCommand_B),
            };
        }
        
        /// <summary>
        /// Returns the same grouping in the same order as the other class's overload. There is no
        /// default case, so an unmatched basic type leaves the new list empty, just as the other
        /// class does.
        /// </summary>
        public static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            var rowDataTypeList = new ArrayList();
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
    }
}
