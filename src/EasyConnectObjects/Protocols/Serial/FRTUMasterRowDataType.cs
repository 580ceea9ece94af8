/*
 * Translates FRTU row data type labels. GetGpcNumber turns a plural group label into a numeric
 * string. GetBasicType turns a singular point label into a BasicTypes value. GetRowDataTypeList
 * goes the other way and offers the group labels allowed for a basic type as combo box entries.
 * Unknown labels throw an exception, while an unmatched basic type just gives an empty list.
 */
using System;
using System.Collections;

using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Defines the types of rows in the row data editor 
    /// </summary>
    class FRTUMasterRowDataType
    {
        /// <summary>
        /// The plural labels name row groups and are the inputs GetGpcNumber accepts.
        /// </summary>
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string DigitalOutputStatus = "Digital Output Status";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string SingleCommands = "Single Commands";

        /// <summary>
        /// The singular labels name single points and are what GetBasicType accepts. Digital Output
        /// Status has no singular form, so both methods accept it.
        /// </summary>
        internal const string SingleIndication = "Single Indication";
        internal const string DoubleIndication = "Double Indication";
        internal const string AnalogInput = "Analog Input";
        internal const string SingleCommand = "Single Command";

        internal static String GetGpcNumber(String rowDataType)
        {
            // Labels map to 1 through 5 in declaration order, so "Analog Inputs" returns "4". The
            // -1 start value is never returned, because the default case throws.
            int gpcFileNo = -1;
            switch (rowDataType)
            {
                case SingleIndications:
                    gpcFileNo = 1;
                    break;
                case DoubleIndications:
                    gpcFileNo = 2;
                    break;
                case DigitalOutputStatus:
                    gpcFileNo = 3;
                    break;
                case AnalogInputs:
                    gpcFileNo = 4;
                    break;
                case SingleCommands:
                    gpcFileNo = 5;
                    break;
                default:
                    // The message includes the unmatched label, so a singular label such as
                    // "Analog Input" passed here is named in the exception.
                    throw new Exception(Resource.configured + " '" + rowDataType + "' " + Resource.valueinfrtuioisnotdefined);
            }
            return gpcFileNo.ToString();
        }

        internal static BasicTypes GetBasicType(String rowDataType)
        {
            BasicTypes retValue;
            switch (rowDataType)
            {
                // Plural labels such as "Single Indications" do not match any case here and fall
                // through to the exception.
                case SingleIndication:
                case DoubleIndication:
                case DigitalOutputStatus:
                    retValue = BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInput:
                    retValue = BasicTypes.ANALOG_INPUT;
                    break;
                case SingleCommand:
                    retValue = BasicTypes.DIGITAL_OUTPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypefor+" " + rowDataType +" "+ Resource.infrtuio);
            }
            return retValue;
        }

        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            // Any basic type other than the three handled gives an empty list. CanMap in
            // FRTUMasterStation counts the DIGITAL_OUTPUT list, which always holds exactly one
            // entry.
            ArrayList types = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    types.Add(new ComboBoxRange(SingleIndications));
                    types.Add(new ComboBoxRange(DoubleIndications));
                    types.Add(new ComboBoxRange(DigitalOutputStatus));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    types.Add(new ComboBoxRange(SingleCommands));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    types.Add(new ComboBoxRange(AnalogInputs));
                    break;
            }
            return types;
        }
    }
}
