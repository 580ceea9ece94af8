/*
 * Translates a DNP serial master row data type name into a numeric code string and a basic point
 * type, and supplies the names as combo-box entries. The nine internal constants drive every
 * member, so only an exact, case-sensitive match of one of them is accepted by the two lookups.
 * GetGpcNumber and GetBasicType throw an Exception built from localised resource text when the
 * name is not recognised. The two GetRowDataTypeList overloads return either every name or just
 * the names whose GetBasicType result equals the requested basic type.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Collections;
    using ComponentFactory.Krypton.Toolkit;
    using EasyConnect.Properties;
    using EasyConnect.GlobalData;

    internal class DNPSerialMasterRowDataType
    {
        #region DNP Master Row Data Type

        /// <summary>
        /// These strings are both matched in the switches and shown to the user as combo-box text,
        /// so a change to one affects lookup and display together.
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
        /// get gbs number from row data type
        /// </summary>
        /// <param name="rowDataType">row data type</param>
        internal static string GetGpcNumber(string rowDataType)
        {
            // Every listed case replaces -1, and the default throws, so -1 cannot reach the
            // return; "Binary Counters", for example, gives 7 and returns "7".
            int gpcNumber = -1;
            // A null name matches no case label and goes to the default branch.
            switch (rowDataType)
            {
                case BinaryInputs:
                    gpcNumber = 1; break;
                case AnalogInputs:
                    gpcNumber = 2; break;
                case BinaryOutputStatus:
                    gpcNumber = 3; break;
                case AnalogOutputStatus:
                    gpcNumber = 4; break;
                case BinaryOutputCommand:
                    gpcNumber = 5; break;
                case AnalogOutputCommand:
                    gpcNumber = 6; break;
                case BinaryCounters:
                    gpcNumber = 7; break;
                case FrozenCounters:
                    gpcNumber = 8; break;
                case DoubleBitInputs:
                    gpcNumber = 9; break;
                default:
                    // The message quotes the rejected value and names the protocol found under
                    // "DNP_Serial_Master" between localised resource strings.
                    throw new Exception(Resource.configured + " '" + rowDataType + "'" + Resource.valuein + " " + ProtocolList.getProtocolName("DNP_Serial_Master") + " " + Resource.isnotdefined);
            }
            return gpcNumber.ToString();
        }

        /// <summary>
        /// get basic type from row data type
        /// </summary>
        /// <param name="rowDataType">row data type</param>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;
            // Status values and double bit inputs are grouped as digital inputs and both counter
            // kinds as analog inputs, while the two command types are the only outputs.
            switch (rowDataType)
            {
                case BinaryInputs:
                case BinaryOutputStatus:
                case DoubleBitInputs:
                    basicType = BasicTypes.DIGITAL_INPUT; break;
                case AnalogInputs:
                case AnalogOutputStatus:
                case BinaryCounters:
                case FrozenCounters:
                    basicType = BasicTypes.ANALOG_INPUT; break;
                case BinaryOutputCommand:
                    basicType = BasicTypes.DIGITAL_OUTPUT; break;
                case AnalogOutputCommand:
                    basicType = BasicTypes.ANALOG_OUTPUT; break;
                default:
                    // An unrecognised or null name throws here, so no fallback basic type is ever
                    // returned.
                    throw new Exception(Resource.findnobasictypeforot+" " + rowDataType + " "+Resource.in1+" " + ProtocolList.getProtocolName("DNP_Serial_Master"));
            }
            return basicType;
        }

        /// <summary>
        /// get row data type list 
        /// </summary>
        /// <returns>row data type list</returns>
        internal static ArrayList GetRowDataTypeList()
        {
            // Entries appear in code order, so position 0 holds code 1 and position 8 holds code
            // 9.
            return new ArrayList {
                new ComboBoxRange(BinaryInputs),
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
        /// get row data type list for a basic type
        /// </summary>
        /// <param name="basicType">basic type</param>
        /// <returns>row data type list</returns>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            // The list is created on each call and filled only with names whose GetBasicType
            // result equals the argument; DIGITAL_INPUT, for example, gives three entries.
            ArrayList list = new ArrayList();
            // Any basic type other than the four handled cases returns the empty list rather than
            // an error.
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    list.Add(new ComboBoxRange(BinaryInputs));
                    list.Add(new ComboBoxRange(BinaryOutputStatus));
                    list.Add(new ComboBoxRange(DoubleBitInputs));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    list.Add(new ComboBoxRange(AnalogInputs));
                    list.Add(new ComboBoxRange(AnalogOutputStatus));
                    list.Add(new ComboBoxRange(BinaryCounters));
                    list.Add(new ComboBoxRange(FrozenCounters));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    list.Add(new ComboBoxRange(BinaryOutputCommand));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    list.Add(new ComboBoxRange(AnalogOutputCommand));
                    break;
            } 
            return list;
        }

        #endregion DNP Master Row Data Type
    }
}
