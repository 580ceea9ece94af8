/*
 * Translates the five RP570 slave data type names used in the DTYPE cell into GPC codes and basic
 * types, and builds the data type choices shown in DTYPE. The two lookups throw on any other name,
 * so saving a row with an empty or unknown DTYPE fails.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class RP570SlaveRowDataType
    {
        internal const string SingleIndication = "Single Indication";
        internal const string DoubleIndication = "Double Indication";
        internal const string AnalogInput = "Analog Input";
        internal const string SingleCommands = "Single Commands";
        internal const string AnalogCommands = "Analog Commands";

        /// <summary>
        /// Returns the code as text, e.g. Double Indication gives "2"; because the default branch
        /// throws, -1 is never returned.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            int gpc = -1;

            switch (rowDataType)
            {
                case SingleIndication:
                    gpc = 1;
                    break;
                case DoubleIndication:
                    gpc = 2;
                    break;
                case AnalogInput:
                    gpc = 3;
                    break;
                case SingleCommands:
                    gpc = 23;
                    break;
                case AnalogCommands:
                    gpc = 24;
                    break;
                default:
                    throw new Exception(Resource.configured + "'" + rowDataType + "'" +
                            Resource.valuein + " " + ProtocolList.getProtocolName("RP570_Slave") + " " + Resource.isnotdefined);
            }

            return gpc.ToString();
        }

        /// <summary>
        /// Both indication types map to DIGITAL_INPUT, so switching between them keeps a row's
        /// basic type unchanged.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;

            switch (rowDataType)
            {
                case SingleIndication:
                case DoubleIndication:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInput:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case SingleCommands:
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case AnalogCommands:
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType +
                            " " + Resource.in1 + " " + ProtocolList.getProtocolName("RP570_Slave"));
            }

            return basicType;
        }

        /// <summary>
        /// Lists the data types that match a basic type; any other value, NULL included, yields an
        /// empty list.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();

            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(RP570SlaveRowDataType.SingleIndication));
                    rowDataTypeList.Add(new ComboBoxRange(RP570SlaveRowDataType.DoubleIndication));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(RP570SlaveRowDataType.AnalogInput));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(RP570SlaveRowDataType.SingleCommands));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypeList.Add(new ComboBoxRange(RP570SlaveRowDataType.AnalogCommands));
                    break;
            }

            return rowDataTypeList;
        }

        /// <summary>
        /// Profile rows use this list, which holds only the two command types.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList
            {
                new ComboBoxRange(RP570SlaveRowDataType.SingleCommands),
                new ComboBoxRange(RP570SlaveRowDataType.AnalogCommands)
            };
        }
    }
}
