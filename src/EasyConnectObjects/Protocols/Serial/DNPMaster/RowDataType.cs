/*
 * Maps the nine DNP serial master row data type names to a numeric code returned as a string and
 * to one of four basic point types. It also lists those names as combo-box entries, either all
 * nine or only the ones belonging to one basic type. Every member is static and keys off the
 * string constants, so a name is recognised only on an exact, case-sensitive match. Both lookups
 * throw an Exception with a localised message naming the unknown value and the protocol, while the
 * list builders never throw.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial.DNPMaster
{
    using System;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Collections;
    using ComponentFactory.Krypton.Toolkit;
    using EasyConnect.Properties;
    using EasyConnect.GlobalData;

    internal class RowDataType
    {
        #region DNP Master Row Data Type

        /// <summary>
        /// Each constant serves both as a switch label in the lookups and as the display text of a
        /// combo-box entry, so editing one string changes what is accepted and what is shown.
        /// </summary>
        public const string BinaryInputs = "Binary Inputs";
        public const string AnalogInputs = "Analog Inputs";
        public const string BinaryOutputStatus = "Binary Output Status";
        public const string AnalogOutputStatus = "Analog Output Status";
        public const string BinaryOutputCommand = "Binary Output Command";
        public const string AnalogOutputCommand = "Analog Output Command";
        public const string BinaryCounters = "Binary Counters";
        public const string FrozenCounters = "Frozen Counters";
        public const string DoubleBitInputs = "Double Bit Inputs";

        /// <summary>
        /// get gbs number from row data type
        /// </summary>
        /// <param name="rowDataType">row data type</param>
        public static string GetGpcNumber(string rowDataType)
        {
            // The -1 is never returned, because every matching case overwrites it and any other
            // value throws; for example "Frozen Counters" sets 8 and the method returns "8".
            int gpcNumber = -1;
            // A null or unlisted string matches no case and falls to the default branch, so it
            // throws rather than returning a code.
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
                    // The message joins resource strings with the rejected value and the protocol
                    // name looked up under "DNP_Serial_Master".
                    throw new Exception(Resource.gpcnumbernotdefinedfor + " " + rowDataType + " "+Resource.in1+" " + ProtocolList.getProtocolName("DNP_Serial_Master"));
            }
            return gpcNumber.ToString();
        }

        /// <summary>
        /// get basic type from row data type
        /// </summary>
        /// <param name="rowDataType">row data type</param>
        public static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;
            // Both status types and double bit inputs count as digital inputs, the two counter
            // types count as analog inputs, and only the two command types map to outputs.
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
                    // Unknown or null names end here with a localised message, so callers get no
                    // default basic type.
                    throw new Exception(Resource.findnobasictypefor+" " + rowDataType +" "+Resource.in1+" " + ProtocolList.getProtocolName("DNP_Serial_Master"));
            }
            return basicType;
        }

        /// <summary>
        /// get row data type list 
        /// </summary>
        /// <returns>row data type list</returns>
        public static ArrayList GetRowDataTypeList()
        {
            // The entries follow the same order as the numeric codes, so the entry at position i
            // has code i + 1.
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
        public static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            // A new list is built on every call, and each entry it receives maps back to the same
            // basic type through GetBasicType; for example ANALOG_INPUT yields four entries.
            ArrayList list = new ArrayList();
            // A basic type outside the four cases leaves the list empty instead of throwing.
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
