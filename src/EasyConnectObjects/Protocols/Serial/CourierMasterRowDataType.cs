/*
 * Maps the Courier master point configuration between the text shown in grid combo boxes and the
 * values the rest of the program uses. The constants serve both as the items in the ComboBoxRange
 * lists and as the exact keys the switches match. An object type picked from GetRowDataTypeList
 * and a format picked from GetDataFormatList therefore pass unchanged into GetGpcNumber and
 * GetBasicType. GetRowDataTypeList(BasicTypes) runs the object-type-to-basic-type mapping
 * backwards to narrow the choices. No state is kept: every method is static and builds a fresh
 * list or value on each call.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// The switches compare strings by exact, case-sensitive equality. Editing a constant's text
    /// changes both what the user sees and which keys GetGpcNumber and GetBasicType accept.
    /// </summary>
    class CourierMasterRowDataType
    {
        /// <summary>
        /// Object types. GetGpcNumber accepts Single Indications, Double Indications and
        /// Disturbance Record only with an empty format. It accepts the other four only when paired
        /// with one of the formats defined for them below.
        /// </summary>
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string SingleCommands = "Single Commands";
        internal const string DoubleCommands = "Double Commands";
        internal const string AnalogOutputs = "Analog Outputs";
        internal const string DisturbanceRecord = "Disturbance Record";

        /// <summary>
        /// Data formats. The same format text can follow several object types and yields a
        /// different number for each. For example, CourierNumber_4Bytes_2CH gives 9 under Analog
        /// Inputs, 14 under Single Commands, 17 under Double Commands and 25 under Analog Outputs.
        /// </summary>
        internal const string UnsignedInteger_nextbyte_24H = "Unsigned Integer(next byte)-24H";
        internal const string UnsignedInteger_1Bytes_25H = "UnsignedInteger(1Bytes)-25H";
        internal const string UnsignedInteger_2Bytes_26H = "UnsignedInteger(2Bytes)-26H";

        internal const string SignedInteger_nextbyte_28H = "Signed Integer(next byte)-28H";
        internal const string SignedInteger_1Byte_29H = "SignedInteger(1Byte)-29H";
        internal const string SignedInteger_2Byte_2AH = "SignedInteger(2Byte)-2AH";

        internal const string CourierNumber_4Bytes_2CH = "CourierNumber(next byte)-2CH";
        internal const string Extended_Courier_6Bytes_30H = "Extended Courier(next byte)-30H";
        internal const string IEEE_floating_Format_4Bytes_34H = "IEEE floating Format(next byte)-34H";
        internal const string BitString_2Byte = "BitString-2Byte";

        /// <summary>
        /// Single_Bit_setting_Command is offered only for Single Commands and
        /// Two_Bit_setting_Command only for Double Commands. Indexed_string and Reset_Menu_Cell are
        /// shared by both command types and Analog Outputs.
        /// </summary>
        internal const string Single_Bit_setting_Command = "Single Bit setting Command";
        internal const string Indexed_string = "Indexed String";
        internal const string Reset_Menu_Cell = "Reset Menu Cell";

        internal const string Two_Bit_setting_Command = "Two Bit setting Command";

        /// <summary>
        /// Returns the number for an object type and format pair as a decimal string. The two are
        /// joined with '$' into one key, or the object type is used alone when the format is empty.
        /// Format must not be null, since CompareTo is called on it. Any key without a case throws,
        /// so -1 is never returned. Example: Analog Inputs with UnsignedInteger(2Bytes)-26H becomes
        /// "Analog Inputs$UnsignedInteger(2Bytes)-26H", which matches the case setting 4, and "4"
        /// is returned.
        /// </summary>
        internal static string GetGpcNumber(string objectType, string format)
        {
            int returnValue = -1;
            string TypeAndFormat = string.Empty;

            // An empty format selects the bare object type key. Single Indications with any
            // non-empty format instead builds "Single Indications$..." and matches no case.
            if (format.CompareTo(string.Empty) == 0)
                TypeAndFormat = objectType;
            else
                TypeAndFormat = objectType + "$" + format;

            // Each label is the compile-time concatenation of an object type, '$' and a format, so
            // it matches only that exact pair. Every pair that GetDataFormatList offers has a case
            // here. A format added there needs a case here too, or the lookup throws.
            switch (TypeAndFormat)
            {
                case SingleIndications:
                    returnValue = 1;
                    break;
                case DoubleIndications:
                    returnValue = 2;
                    break;
                case AnalogInputs + "$" + UnsignedInteger_1Bytes_25H:
                    returnValue = 3;
                    break;
                case AnalogInputs + "$" + UnsignedInteger_2Bytes_26H:
                    returnValue = 4;
                    break;
                case AnalogInputs + "$" + UnsignedInteger_nextbyte_24H:
                    returnValue = 5;
                    break;
                case AnalogInputs + "$" + SignedInteger_1Byte_29H:
                    returnValue = 6;
                    break;
                case AnalogInputs + "$" + SignedInteger_2Byte_2AH:
                    returnValue = 7;
                    break;
                case AnalogInputs + "$" + SignedInteger_nextbyte_28H:
                    returnValue = 8;
                    break;
                case AnalogInputs + "$" + CourierNumber_4Bytes_2CH:
                    returnValue = 9;
                    break;
                case AnalogInputs + "$" + Extended_Courier_6Bytes_30H:
                    returnValue = 10;
                    break;
                case AnalogInputs + "$" + IEEE_floating_Format_4Bytes_34H:
                    returnValue = 11;
                    break;
                case AnalogInputs + "$" + BitString_2Byte:
                    returnValue = 29;
                    break;
                case SingleCommands + "$" + Single_Bit_setting_Command:
                    returnValue = 12;
                    break;
                case SingleCommands + "$" + Indexed_string:
                    returnValue = 13;
                    break;
                case SingleCommands + "$" + CourierNumber_4Bytes_2CH:
                    returnValue = 14;
                    break;
                case SingleCommands + "$" + Reset_Menu_Cell:
                    returnValue = 30;
                    break;
                case DoubleCommands + "$" + Two_Bit_setting_Command:
                    returnValue = 15;
                    break;
                case DoubleCommands + "$" + Indexed_string:
                    returnValue = 16;
                    break;
                case DoubleCommands + "$" + CourierNumber_4Bytes_2CH:
                    returnValue = 17;
                    break;
                case DoubleCommands + "$" + Reset_Menu_Cell:
                    returnValue = 31;
                    break;
                case AnalogOutputs + "$" + Indexed_string:
                    returnValue = 18;
                    break;
                case AnalogOutputs + "$" + UnsignedInteger_1Bytes_25H:
                    returnValue = 19;
                    break;
                case AnalogOutputs + "$" + UnsignedInteger_2Bytes_26H:
                    returnValue = 20;
                    break;
                case AnalogOutputs + "$" + UnsignedInteger_nextbyte_24H:
                    returnValue = 21;
                    break;
                case AnalogOutputs + "$" + SignedInteger_1Byte_29H:
                    returnValue = 22;
                    break;
                case AnalogOutputs + "$" + SignedInteger_2Byte_2AH:
                    returnValue = 23;
                    break;
                case AnalogOutputs + "$" + SignedInteger_nextbyte_28H:
                    returnValue = 24;
                    break;
                case AnalogOutputs + "$" + CourierNumber_4Bytes_2CH:
                    returnValue = 25;
                    break;
                case AnalogOutputs + "$" + Extended_Courier_6Bytes_30H:
                    returnValue = 26;
                    break;
                case AnalogOutputs + "$" + IEEE_floating_Format_4Bytes_34H:
                    returnValue = 27;
                    break;
                case AnalogOutputs + "$" + Reset_Menu_Cell:
                    returnValue = 32;
                    break;
                case DisturbanceRecord:
                    returnValue = 33;
                    break;
                // Reached for an unknown object type, for a type that needs a format but got none,
                // or for a format not defined for that type. The message names both inputs and the
                // Courier master protocol.
                default:
                    throw new Exception(Resource.configured + " '" + objectType + "' - '" + format + "' "
                        + Resource.valuein + " " + ProtocolList.getProtocolName("Courier_Master") + " " + Resource.isnotdefined);
            }
            return returnValue.ToString();
        }

        /// <summary>
        /// Classifies a row by its object type alone, with one exception: Analog Inputs with format
        /// BitString_2Byte counts as DIGITAL_INPUT. Every other Analog Inputs format, including an
        /// empty one, gives ANALOG_INPUT, and the format is ignored for all other types. An unknown
        /// object type throws instead of returning a default.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType, string rowFormat)
        {
            BasicTypes returnValue;
            switch (rowDataType)
            {
                case SingleIndications:
                case DoubleIndications:
                    returnValue = BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInputs:
                    if (rowFormat == BitString_2Byte)
                        returnValue = BasicTypes.DIGITAL_INPUT;
                    else
                        returnValue = BasicTypes.ANALOG_INPUT;
                    break;
                case SingleCommands:
                case DoubleCommands:
                    returnValue = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case AnalogOutputs:
                    returnValue = BasicTypes.ANALOG_OUTPUT;
                    break;
                case DisturbanceRecord:
                    returnValue = BasicTypes.DIRECTORY;
                    break;
                default:
                    throw new Exception(Resource.nobasictypefoundfor + " " + rowDataType + " " + Resource.in1 + " "
                        + ProtocolList.getProtocolName("Courier_Master"));
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a new list of all seven object types in the same order as the constants. A fresh
        /// ArrayList is returned on each call.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            ArrayList RowDataTypelist = new ArrayList();

            RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.SingleIndications));
            RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.DoubleIndications));
            RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.AnalogInputs));
            RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.SingleCommands));
            RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.DoubleCommands));
            RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.AnalogOutputs));
            RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.DisturbanceRecord));
            return RowDataTypelist;
        }

        /// <summary>
        /// Lists the object types that GetBasicType assigns to the given basic type by type alone.
        /// Analog Inputs appears only under ANALOG_INPUT, the category of all its formats but
        /// BitString_2Byte. A basic type with no case yields an empty list.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList RowDataTypelist = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.SingleCommands));
                    RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.DoubleCommands));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.AnalogInputs));
                    break;
                case BasicTypes.DIGITAL_INPUT:
                    RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.SingleIndications));
                    RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.DoubleIndications));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.AnalogOutputs));
                    break;
                case BasicTypes.DIRECTORY:
                    RowDataTypelist.Add(new ComboBoxRange(CourierMasterRowDataType.DisturbanceRecord));
                    break;
            }
            return RowDataTypelist;
        }

        /// <summary>
        /// Method to return the data format list according to the Object Type
        /// </summary>
        internal static ArrayList GetDataFormatList(string ObjectType)
        {
            // Single Indications, Double Indications, Disturbance Record and unknown types fall to
            // default and get an empty list. This matches GetGpcNumber, which accepts the first
            // three only with an empty format. BitString_2Byte is offered only for Analog Inputs.
            ArrayList DataFormatList = new ArrayList();

            switch (ObjectType)
            {
                case AnalogInputs:
                    DataFormatList.Add(new ComboBoxRange(UnsignedInteger_nextbyte_24H));
                    DataFormatList.Add(new ComboBoxRange(UnsignedInteger_1Bytes_25H));
                    DataFormatList.Add(new ComboBoxRange(UnsignedInteger_2Bytes_26H));
                    DataFormatList.Add(new ComboBoxRange(SignedInteger_nextbyte_28H));
                    DataFormatList.Add(new ComboBoxRange(SignedInteger_1Byte_29H));
                    DataFormatList.Add(new ComboBoxRange(SignedInteger_2Byte_2AH));
                    DataFormatList.Add(new ComboBoxRange(CourierNumber_4Bytes_2CH));
                    DataFormatList.Add(new ComboBoxRange(Extended_Courier_6Bytes_30H));
                    DataFormatList.Add(new ComboBoxRange(IEEE_floating_Format_4Bytes_34H));
                    DataFormatList.Add(new ComboBoxRange(BitString_2Byte));
                    break;
                case SingleCommands:
                    DataFormatList.Add(new ComboBoxRange(Single_Bit_setting_Command));
                    DataFormatList.Add(new ComboBoxRange(Indexed_string));
                    DataFormatList.Add(new ComboBoxRange(CourierNumber_4Bytes_2CH));
                    DataFormatList.Add(new ComboBoxRange(Reset_Menu_Cell));
                    break;
                case DoubleCommands:
                    DataFormatList.Add(new ComboBoxRange(Two_Bit_setting_Command));
                    DataFormatList.Add(new ComboBoxRange(Indexed_string));
                    DataFormatList.Add(new ComboBoxRange(CourierNumber_4Bytes_2CH));
                    DataFormatList.Add(new ComboBoxRange(Reset_Menu_Cell));
                    break;
                case AnalogOutputs:
                    DataFormatList.Add(new ComboBoxRange(Indexed_string));

                    DataFormatList.Add(new ComboBoxRange(UnsignedInteger_nextbyte_24H));
                    DataFormatList.Add(new ComboBoxRange(UnsignedInteger_1Bytes_25H));
                    DataFormatList.Add(new ComboBoxRange(UnsignedInteger_2Bytes_26H));
                    DataFormatList.Add(new ComboBoxRange(SignedInteger_nextbyte_28H));
                    DataFormatList.Add(new ComboBoxRange(SignedInteger_1Byte_29H));
                    DataFormatList.Add(new ComboBoxRange(SignedInteger_2Byte_2AH));
                    DataFormatList.Add(new ComboBoxRange(CourierNumber_4Bytes_2CH));
                    DataFormatList.Add(new ComboBoxRange(Extended_Courier_6Bytes_30H));
                    DataFormatList.Add(new ComboBoxRange(IEEE_floating_Format_4Bytes_34H));
                    DataFormatList.Add(new ComboBoxRange(Reset_Menu_Cell));
                    break;
                default:
                    break;
            }
            return DataFormatList;
        }

        /// <summary>
        /// Returns every format constant once, 14 in all, without filtering by object type. A
        /// format taken from this list can still be rejected by GetGpcNumber when it is not defined
        /// for the row's object type; for example, BitString_2Byte with Analog Outputs throws.
        /// </summary>
        internal static ArrayList GetExcelDataFormatList()
        {
            ArrayList dataFormatList = new ArrayList();

            dataFormatList.Add(new ComboBoxRange(UnsignedInteger_nextbyte_24H));
            dataFormatList.Add(new ComboBoxRange(UnsignedInteger_1Bytes_25H));
            dataFormatList.Add(new ComboBoxRange(UnsignedInteger_2Bytes_26H));
            dataFormatList.Add(new ComboBoxRange(SignedInteger_nextbyte_28H));
            dataFormatList.Add(new ComboBoxRange(SignedInteger_1Byte_29H));
            dataFormatList.Add(new ComboBoxRange(SignedInteger_2Byte_2AH));
            dataFormatList.Add(new ComboBoxRange(CourierNumber_4Bytes_2CH));
            dataFormatList.Add(new ComboBoxRange(Extended_Courier_6Bytes_30H));
            dataFormatList.Add(new ComboBoxRange(IEEE_floating_Format_4Bytes_34H));
            dataFormatList.Add(new ComboBoxRange(BitString_2Byte));
            dataFormatList.Add(new ComboBoxRange(Single_Bit_setting_Command));
            dataFormatList.Add(new ComboBoxRange(Indexed_string));
            dataFormatList.Add(new ComboBoxRange(Reset_Menu_Cell));
            dataFormatList.Add(new ComboBoxRange(Two_Bit_setting_Command));

            return dataFormatList;
        }
    }
}
