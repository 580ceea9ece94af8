/*
 * Maps the IEC 103 master's row data type labels to a numeric code string and to a BasicTypes
 * category, and maps a category back to the labels offered for it. The seven string constants
 * serve as both the switch case labels and the ComboBoxRange texts, so editing a label's text
 * changes which stored values are recognised. GetGpcNumber and GetBasicType throw for any label
 * they do not know, while the filtered list overload returns an empty list for a category with no
 * row types.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class IEC103MasterRowDataType
    {
        /// <summary>
        /// Each constant is matched exactly and case-sensitively by the switches below, so a saved
        /// value with different spacing or casing falls through to the exception.
        /// </summary>
        internal const String TimeTaggedMessage = "Time Tagged Message";
        internal const String TimeTaggedMessageWithRT = "Time Tagged Message With Relative Time";
        internal const String Measurands_I = "Measurands I";
        internal const String TimeTaggedMeasurandsWithRT = "Time Tagged Measurands With Relative Time";
        internal const String Measurands_II = "Measurands II";
        internal const String WriteGeneralCommands = "Write general commands";
        internal const string DisturbanceRecords = "Disturbance Records(COMTRADE)";

        /// <summary>
        /// Returns the code as a string, so "Measurands II" yields "6" and "Disturbance
        /// Records(COMTRADE)" yields "10"; the numbers 5, 8 and 9 are not produced by any label.
        /// </summary>
        internal static String GetGpcNumber(String rowDataType)
        {
            // The -1 start value is never returned, because the default branch throws instead of
            // falling through.
            int retValue = -1;
            switch (rowDataType)
            {
                case TimeTaggedMessage:
                    {
                        retValue = 1;
                        break;
                    }
                case TimeTaggedMessageWithRT:
                    {
                        retValue = 2;
                        break;
                    }
                case Measurands_I:
                    {
                        retValue = 3;
                        break;
                    }
                case TimeTaggedMeasurandsWithRT:
                    {
                        retValue = 4;
                        break;
                    }
                case Measurands_II:
                    {
                        retValue = 6;
                        break;
                    }
                case WriteGeneralCommands:
                    {
                        retValue = 7;
                        break;
                    }
                case DisturbanceRecords:
                    {
                        retValue = 10;
                        break;
                    }
                default:
                    // A null or unrecognised label ends here, and the message embeds the label in
                    // quotes together with the protocol's display name.
                    throw new Exception(Resource.configured + "'" + rowDataType + "'" + Resource.valuein + " " + GlobalData.ProtocolList.getProtocolName("IEC_103_Master") + " " + Resource.isnotdefined);
            }
            return retValue.ToString();
        }

        /// <summary>
        /// Groups the labels into four categories: both message types are digital inputs, the three
        /// measurand types are analog inputs, general commands are digital outputs, and disturbance
        /// records are a directory.
        /// </summary>
        internal static BasicTypes GetBasicType(String rowDataType)
        {
            BasicTypes basicType;

            switch (rowDataType)
            {
                case TimeTaggedMessage:
                case TimeTaggedMessageWithRT:
                    {
                        basicType = BasicTypes.DIGITAL_INPUT;
                        break;
                    }
                case Measurands_I:
                case TimeTaggedMeasurandsWithRT:
                case Measurands_II:
                    {
                        basicType = BasicTypes.ANALOG_INPUT;
                        break;
                    }
                case WriteGeneralCommands:
                    {
                        basicType = BasicTypes.DIGITAL_OUTPUT;
                        break;
                    }
                case DisturbanceRecords:
                    {
                        basicType = BasicTypes.DIRECTORY;
                        break;
                    }
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + GlobalData.ProtocolList.getProtocolName("IEC_103_Master"));
            }
            return basicType;
        }

        /// <summary>
        /// Builds a fresh list on each call in declaration order, so callers may modify the result
        /// without affecting later calls.
        /// </summary>
        internal static System.Collections.ArrayList GetRowDataTypeList()
        {
            ArrayList rowDataType = new ArrayList() { new ComboBoxRange(TimeTaggedMessage), new ComboBoxRange(TimeTaggedMessageWithRT), new ComboBoxRange(Measurands_I), new ComboBoxRange(TimeTaggedMeasurandsWithRT), new ComboBoxRange(Measurands_II), new ComboBoxRange(WriteGeneralCommands), new ComboBoxRange(DisturbanceRecords) };
            return rowDataType;
        }

        /// <summary>
        /// Uses the same grouping as GetBasicType, so every label returned here maps back to the
        /// basicType passed in. Any BasicTypes value not listed gives an empty list rather than an
        /// exception.
        /// </summary>
        internal static System.Collections.ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataType = new ArrayList();

            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    {
                        rowDataType.Add(new ComboBoxRange(WriteGeneralCommands));
                        break;
                    }
                case BasicTypes.ANALOG_INPUT:
                    rowDataType.Add(new ComboBoxRange(Measurands_I));
                    rowDataType.Add(new ComboBoxRange(TimeTaggedMeasurandsWithRT));
                    rowDataType.Add(new ComboBoxRange(Measurands_II));
                    break;

                case BasicTypes.DIGITAL_INPUT:
                    rowDataType.Add(new ComboBoxRange(TimeTaggedMessage));
                    rowDataType.Add(new ComboBoxRange(TimeTaggedMessageWithRT));
                    break;
                case BasicTypes.DIRECTORY:
                    {
                        rowDataType.Add(new ComboBoxRange(DisturbanceRecords));
                        break;
                    }
            }

            return rowDataType;
        }
    }
}
