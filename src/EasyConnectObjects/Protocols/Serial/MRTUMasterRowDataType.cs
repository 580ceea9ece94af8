/*
 * Maps the five MRTU IO row data type names to a numeric code string and to a basic IO type. It
 * also lists which names apply to each basic type as combo box entries. The two lookups switch on
 * the string constants and throw for any other text. The list builder instead returns an empty
 * list for an unknown basic type.
 */
using System;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class MRTUMasterRowDataType
    {
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string DigitalOutputStatus = "Digital Output Status";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string SingleCommands = "Single Commands";

        /// <summary>
        /// Codes run from 1 to 5 in declaration order; for example, "Analog Inputs" gives "4". The
        /// -1 start value never reaches the return, because the default case throws.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            int value = -1;
            switch (rowDataType)
            {
                case SingleIndications:
                    value = 1;
                    break;
                case DoubleIndications:
                    value = 2;
                    break;
                case DigitalOutputStatus:
                    value = 3;
                    break;
                case AnalogInputs:
                    value = 4;
                    break;
                case SingleCommands:
                    value = 5;
                    break;
                default:
                    throw new Exception(Resource.configured + "'" + rowDataType + "' " + Resource.valueinmrtuioisnotdefined);
            }
            return value.ToString();

        }

        /// <summary>
        /// Three indication kinds all map to DIGITAL_INPUT, so this mapping cannot be reversed on
        /// its own. GetRowDataTypeList gives the reverse view.
        /// </summary>
        internal static GlobalData.BasicTypes GetBasicType(string rowDataType)
        {
            GlobalData.BasicTypes basicType;
            switch (rowDataType)
            {
                case SingleIndications:
                case DoubleIndications:
                case DigitalOutputStatus:
                    basicType = GlobalData.BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInputs:
                    basicType = GlobalData.BasicTypes.ANALOG_INPUT;
                    break;
                case SingleCommands:
                    basicType = GlobalData.BasicTypes.DIGITAL_OUTPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.inmrtuio);
            }
            return basicType;
        }


        /// <summary>
        /// DIGITAL_INPUT yields three entries, DIGITAL_OUTPUT and ANALOG_INPUT yield one each, and
        /// any other basic type yields an empty ArrayList. The station's CanMap depends on the
        /// count of this list.
        /// </summary>
        internal static System.Collections.ArrayList GetRowDataTypeList(EasyConnect.GlobalData.BasicTypes basicType)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_INPUT:
                    result.Add(new GlobalData.ComboBoxRange(SingleIndications));
                    result.Add(new GlobalData.ComboBoxRange(DoubleIndications));
                    result.Add(new GlobalData.ComboBoxRange(DigitalOutputStatus));
                    break;
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                    result.Add(new GlobalData.ComboBoxRange(SingleCommands));
                    break;
                case GlobalData.BasicTypes.ANALOG_INPUT:
                    result.Add(new GlobalData.ComboBoxRange(AnalogInputs));
                    break;
            }
            return result;
        }
    }
}
