/*
 * Maps the nine DNP TCP master row data type labels to a numeric code string and to a BasicTypes
 * category, and builds combo box lists of those labels, either all nine or only those of one
 * category. The label constants are the shared keys: GetGpcNumber and GetBasicType switch on the
 * same strings that the two list builders wrap in ComboBoxRange. Unknown labels make both lookups
 * throw instead of returning a default.
 */
using System.Collections;
using EasyConnect;
using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    class DNPTCPMasterRowDataType
    {        
        /// <summary>
        /// These strings are both display text and switch keys, and matching is exact and
        /// case-sensitive, so changing a value changes which stored labels are recognised.
        /// </summary>
        internal const string BinaryInputs = "Binary Inputs";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string BinaryOutputStatus = "Binary Output Status";
        internal const string AnalogOutputStatus = "Analog Output Status";
        internal const string BinaryOutputCommand = "Binary Output Command";
        internal const string AnalogOutputCommand = "Analog Output Command";
        internal const string BinaryCounters = "Binary Counters";
        internal const string FrozenCounters = "Frozen Counters";
        internal const string DoubleBitInputs = "Double Bit Inputs";

        /// <summary>
        /// Returns the code as text, for example "Analog Inputs" gives 2 and then "2"; the codes 1
        /// to 9 follow the order the constants are declared in.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            // The -1 is never returned, since every case assigns a value from 1 to 9 and the
            // default throws.
            int gpcType = -1;

            switch (rowDataType)
            {
                case BinaryInputs:
                    gpcType = 1;
                    break;
                case AnalogInputs:
                    gpcType = 2;
                    break;
                case BinaryOutputStatus:
                    gpcType = 3;
                    break;
                case AnalogOutputStatus:
                    gpcType = 4;
                    break;
                case BinaryOutputCommand:
                    gpcType = 5;
                    break;
                case AnalogOutputCommand:
                    gpcType = 6;
                    break;
                case BinaryCounters:
                    gpcType = 7;
                    break;
                case FrozenCounters:
                    gpcType = 8;
                    break;
                case DoubleBitInputs:
                    gpcType = 9;
                    break;
                default:
                    // A null label also lands here rather than failing earlier, because a switch
                    // on a null string falls to default.
                    throw new System.Exception(Resource.configured + " '" + rowDataType + Resource.valuein + " " + ProtocolList.getProtocolName("DNP_TCP_Master") + " " + Resource.isnotdefined);
            }

            return gpcType.ToString();
        }

        /// <summary>
        /// Counters and output status values are grouped as analog or digital inputs, because they
        /// are read back; only the two command labels map to output categories.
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
                case BinaryCounters:
                case FrozenCounters:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case BinaryOutputCommand:
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case AnalogOutputCommand:
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    throw new System.Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("DNP_TCP_Master"));
            }

            return basicType;
        }
        
        /// <summary>
        /// The list order matches the codes from GetGpcNumber, so the zero-based position plus one
        /// equals the code, for example position 3 is "Analog Output Status" with code 4.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList { new ComboBoxRange(BinaryInputs),
                                   new ComboBoxRange(AnalogInputs),
                                   new ComboBoxRange(BinaryOutputStatus),
                                   new ComboBoxRange(AnalogOutputStatus),
                                   new ComboBoxRange(BinaryOutputCommand),
                                   new ComboBoxRange(AnalogOutputCommand),
                                   new ComboBoxRange(BinaryCounters),
                                   new ComboBoxRange(FrozenCounters),
                                   new ComboBoxRange(DoubleBitInputs)
                            };
        }

        /// <summary>
        /// Each label appears under exactly one category, the same one GetBasicType returns for it,
        /// so the four lists together hold all nine labels once each.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();

            // A BasicTypes value not handled below yields an empty list instead of an exception.
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(BinaryInputs));
                    rowDataTypeList.Add(new ComboBoxRange(BinaryOutputStatus));
                    rowDataTypeList.Add(new ComboBoxRange(DoubleBitInputs));
                    break;

                case BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(AnalogInputs));
                    rowDataTypeList.Add(new ComboBoxRange(AnalogOutputStatus));
                    rowDataTypeList.Add(new ComboBoxRange(BinaryCounters));
                    rowDataTypeList.Add(new ComboBoxRange(FrozenCounters));
                    break;

                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(BinaryOutputCommand));
                    break;

                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(AnalogOutputCommand));
                    break;
            }

            return rowDataTypeList;
        }
    }
}
