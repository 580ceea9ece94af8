/*
 * Maps the DNP serial slave row data type labels to a number string and to a basic point type, and
 * builds the reverse lists of labels for a given basic type. The same nine label constants drive
 * every switch, so the labels the lists offer are exactly the ones the two lookups accept. Adding
 * a label means adding it to all three switches, or the lookups throw for it.
 */
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class DNPSerialSlaveRowDataType
    {
        /// <summary>
        /// Each label is both the display text placed in ComboBoxRange entries and the switch key,
        /// and matching is an exact, case-sensitive string comparison.
        /// </summary>
        internal const string BinaryInputs = "Binary Inputs";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string BinaryOutputStatus = "Binary Output Status";
        internal const string AnalogOutputStatus = "Analog Output Status";
        internal const string BinaryOutputCommand = "Binary Output Command";
        internal const string AnalogOutputCommand = "Analog Output Command";
        internal const string BinaryCounter = "Binary Counters";
        internal const string FrozenCounter = "Frozen Counters";
        internal const string DoubleBitInputs = "Double Bit Inputs";

        /// <summary>
        /// Returns the label's position 1 to 9 as a string, e.g. "Analog Output Status" gives "4".
        /// Any other value, null included, reaches default and throws an exception whose message
        /// names the value and the protocol, so -1 is never returned.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            int gpcNumber = -1;
            switch (rowDataType)
            {
                case BinaryInputs:
                    gpcNumber = 1;
                    break;
                case AnalogInputs:
                    gpcNumber = 2;
                    break;
                case BinaryOutputStatus:
                    gpcNumber = 3;
                    break;
                case AnalogOutputStatus:
                    gpcNumber = 4;
                    break;
                case BinaryOutputCommand:
                    gpcNumber = 5;
                    break;
                case AnalogOutputCommand:
                    gpcNumber = 6;
                    break;
                case BinaryCounter:
                    gpcNumber = 7;
                    break;
                case FrozenCounter:
                    gpcNumber = 8;
                    break;
                case DoubleBitInputs:
                    gpcNumber = 9;
                    break;
                default:
                    throw new System.Exception(Resource.configured + " '" + rowDataType + "' " + Resource.valuein + " " + ProtocolList.getProtocolName("DNP_Serial_Slave") + " " + Resource.isnotdefined);
            }
            return gpcNumber.ToString();
        }

        /// <summary>
        /// Groups the labels into four basic types: both counter labels count as ANALOG_INPUT and
        /// double-bit inputs as DIGITAL_INPUT. Unknown or null labels throw.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;
            switch (rowDataType)
            {
                case BinaryInputs:
                case BinaryOutputStatus:
                case DoubleBitInputs:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInputs:
                case AnalogOutputStatus:
                case BinaryCounter:
                case FrozenCounter:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case BinaryOutputCommand:
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case AnalogOutputCommand:
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    throw new System.Exception(Resource.findnobasictypefor + " " + rowDataType + Resource.in1 + " " + ProtocolList.getProtocolName("DNP_Serial_Slave"));
            }
            return basicType;
        }

        /// <summary>
        /// Inverse of GetBasicType: every label listed here maps back to the requested basic type
        /// there. A basic type with no case gives an empty list rather than an exception.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypes = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    // The order of the Add calls sets the order of the choices in the returned
                    // list.
                    rowDataTypes.Add(new ComboBoxRange(BinaryInputs));
                    rowDataTypes.Add(new ComboBoxRange(BinaryOutputStatus));
                    rowDataTypes.Add(new ComboBoxRange(DoubleBitInputs));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    rowDataTypes.Add(new ComboBoxRange(AnalogInputs));
                    rowDataTypes.Add(new ComboBoxRange(AnalogOutputStatus));
                    rowDataTypes.Add(new ComboBoxRange(BinaryCounter));
                    rowDataTypes.Add(new ComboBoxRange(FrozenCounter));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypes.Add(new ComboBoxRange(BinaryOutputCommand));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypes.Add(new ComboBoxRange(AnalogOutputCommand));
                    break;
            }
            return rowDataTypes;
        }

        /// <summary>
        /// Offers only the two command labels, the ones GetBasicType maps to output types.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList() { new ComboBoxRange(BinaryOutputCommand), new ComboBoxRange(AnalogOutputCommand) };
        }
    }
}
