/*
 * Defines the fixed labels a serial master protocol row can use (object types, update methods,
 * single-letter data types, data formats) and offers them as combo box lists. It also turns a
 * chosen label combination into a numeric code string and into a basic I/O type. GetGpcNumber
 * depends on three private lookups, each mapping a label to a 1-based index and throwing on any
 * label it does not know. The labels are compared as exact, case-sensitive strings, so the list
 * values and the lookups must use the same constants.
 */
using System;
using System.Collections;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SPAMasterRowDataType
    {
        internal const string SingleIndications = "Single Indications";

	    internal const string DoubleIndications = "Double Indications";

	    internal const string AnalogInput = "Analog Inputs";

	    internal const string PulseCounters = "Pulse Counters";

	    internal const string ObjectCommands = "Object Commands";

	    internal const string AnalogOutput = "Analog Outputs";

	    internal const string DoubleCommand = "Double Commands";

	    internal const string EventAndPolling = "Event and Polling";

	    internal const string EventConsume = "Event Consume";

	    internal const string UpdateByPolling = "Update by Polling";

        internal const string DataType_I = "I";

        internal const string DataType_O = "O";

        internal const string DataType_S = "S";

        internal const string DataType_V = "V";

        internal const string DataType_M = "M";

        internal const string DataType_C = "C";

        internal const string Bits = "Bits";

        internal const string Hexadecimal = "Hexadecimal";

        internal const string Long_Integer = "Long Integer";

        internal const string Real = "Real";
        #region Protocol specific helper methods needed for evaluation

        /// <summary>
        /// Returns the code as a string. For "Event Consume" it returns 169 without running any
        /// lookup, so the other three arguments are not checked and bad labels do not throw.
        /// Otherwise each object type spans 24 codes (6 data types times 4 formats) and each data
        /// type spans 4. For example, Analog Inputs (3), "S" (3) and Real (3) give 2*24 + 2*4 + 3 =
        /// 59. Valid input gives 1 to 168, so 169 is one past the largest computed code.
        /// </summary>
        internal static string GetGpcNumber(string objectType, string updateMethod, string dataType, string dataFormat)
        {
            int iObjectID;
            int iDataTypeCode;
            int iDataformatCode;
            int iGPCNo = -1;

            if (updateMethod == EventConsume)
            {
                iGPCNo = 169;
            }
            else
            {
                iObjectID = GetObjectID(objectType);
                iDataTypeCode = GetDataTypeCode(dataType);
                iDataformatCode = GetDataFormatID(dataFormat);

                // The multipliers hold only while there are exactly 6 data types and 4 formats.
                // Adding one to either lookup makes neighbouring object types produce the same
                // codes.
                iGPCNo = (iObjectID - 1) * 24 + (iDataTypeCode - 1) * 4 + iDataformatCode;
            }
            return iGPCNo.ToString();
        }

        /// <summary>
        /// Pulse Counters keeps ID 4 here even though GetRowDataTypeList() does not offer it.
        /// Renumbering any case shifts every computed code after it.
        /// </summary>
        private static int GetObjectID(string objectType)
        {
            int iObjectId = -1;
            switch (objectType)
            {
                case SingleIndications:
                    iObjectId = 1;
                    break;
                case DoubleIndications:
                    iObjectId = 2;
                    break;
                case AnalogInput:
                    iObjectId = 3;
                    break;
                case PulseCounters:
                    iObjectId = 4;
                    break;
                case ObjectCommands:
                    iObjectId = 5;
                    break;
                case AnalogOutput:
                    iObjectId = 6;
                    break;
                case DoubleCommand:
                    iObjectId = 7;
                    break;
                default:
                    // A null objectType matches no case and lands here. String concatenation
                    // treats null as empty, so the message still builds.
                    throw new Exception(objectType + "  " + Resource.isaninvalidobjecttypein + " " + GlobalData.ProtocolList.getProtocolName("SPA_Master"));
            }
            return iObjectId;
        }

        /// <summary>
        /// The codes follow the order of GetDataTypeList, "I" = 1 through "C" = 6. Lowercase
        /// letters are rejected.
        /// </summary>
        private static int GetDataTypeCode(string dataType)
        {
            int iDataTypeCode = -1;
            switch (dataType)
            {
                case DataType_I:
                    iDataTypeCode = 1;
                    break;
                case DataType_O:
                    iDataTypeCode = 2;
                    break;
                case DataType_S:
                    iDataTypeCode = 3;
                    break;
                case DataType_V:
                    iDataTypeCode = 4;
                    break;
                case DataType_M:
                    iDataTypeCode = 5;
                    break;
                case DataType_C:
                    iDataTypeCode = 6;
                    break;
                default:
                    throw new Exception(dataType + " " + Resource.isaninvaliddatatypein + " " + GlobalData.ProtocolList.getProtocolName("SPA_Master"));
            }
            return iDataTypeCode;
        }

        /// <summary>
        /// Real is 3 and Long Integer is 4, the reverse of their order in GetDataFormatList. A
        /// combo box index cannot stand in for this code.
        /// </summary>
        private static int GetDataFormatID(string dataFormat)
        {
            int iDataFormatCode = -1;
            switch (dataFormat)
            {
                case Bits:
                    iDataFormatCode = 1;
                    break;
                case Hexadecimal:
                    iDataFormatCode = 2;
                    break;
                case Real:
                    iDataFormatCode = 3;
                    break;
                case Long_Integer:
                    iDataFormatCode = 4;
                    break;
                default:
                    throw new Exception(dataFormat + " " + Resource.isaninvaliddataformatin + " " + GlobalData.ProtocolList.getProtocolName("SPA_Master"));
            }
            return iDataFormatCode;

        }

        /// <summary>
        /// Groups the seven object labels into four basic types. Pulse Counters joins Analog Inputs
        /// as ANALOG_INPUT, and both command labels become DIGITAL_OUTPUT. An unknown or null label
        /// throws instead of returning a default.
        /// </summary>
        internal static GlobalData.BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;
            switch (rowDataType)
            {
                case SingleIndications:
                case DoubleIndications:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInput:
                case PulseCounters:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case ObjectCommands:
                case DoubleCommand:
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case AnalogOutput:
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + GlobalData.ProtocolList.getProtocolName("SPA_Master"));
            }
            return basicType;
        }

        #endregion Protocol specific helper methods needed for evaluation

        #region Serial generic methods

        /// <summary>
        /// Builds a new list on each call, so a caller may change it without affecting others. It
        /// holds six object labels and leaves out Pulse Counters, although GetObjectID and
        /// GetBasicType both accept that label.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList()
            {
                new GlobalData.ComboBoxRange(SingleIndications),
                new GlobalData.ComboBoxRange(DoubleIndications),
                new GlobalData.ComboBoxRange(AnalogInput),
                new GlobalData.ComboBoxRange(ObjectCommands),
                new GlobalData.ComboBoxRange(AnalogOutput),
                new GlobalData.ComboBoxRange(DoubleCommand)
            };
        }

        /// <summary>
        /// Of these three entries, GetGpcNumber singles out only Event Consume. The other two
        /// update methods both go through the formula and give the same code.
        /// </summary>
        internal static ArrayList GetUpdateMethodList()
        {
            return new ArrayList()
            {
                new GlobalData.ComboBoxRange(EventAndPolling),
                new GlobalData.ComboBoxRange(EventConsume),
                new GlobalData.ComboBoxRange(UpdateByPolling)
            };
        }

        /// <summary>
        /// The letters are in code order, so here a list position plus one equals the value from
        /// GetDataTypeList's lookup.
        /// </summary>
        internal static ArrayList GetDataTypeList()
        {
            return new ArrayList()
            {
                new GlobalData.ComboBoxRange(DataType_I),
                new GlobalData.ComboBoxRange(DataType_O),
                new GlobalData.ComboBoxRange(DataType_S),
                new GlobalData.ComboBoxRange(DataType_V),
                new GlobalData.ComboBoxRange(DataType_M),
                new GlobalData.ComboBoxRange(DataType_C),
            };
        }

        /// <summary>
        /// Long Integer comes before Real in this list, though its format code is higher.
        /// </summary>
        internal static ArrayList GetDataFormatList()
        {
            return new ArrayList()
            {
                new GlobalData.ComboBoxRange(Bits),
                new GlobalData.ComboBoxRange(Hexadecimal),
                new GlobalData.ComboBoxRange(Long_Integer),
                new GlobalData.ComboBoxRange(Real)
            };
        }

        /// <summary>
        /// Roughly the inverse of GetBasicType. ANALOG_INPUT yields only Analog Inputs, not Pulse
        /// Counters. A basic type with no case here returns an empty list rather than throwing.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(GlobalData.BasicTypes basicType)
        {
            ArrayList arrayList = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    arrayList.Add(new GlobalData.ComboBoxRange(SingleIndications));
                    arrayList.Add(new GlobalData.ComboBoxRange(DoubleIndications));
                    break;

                case BasicTypes.ANALOG_INPUT:
                    arrayList.Add(new GlobalData.ComboBoxRange(AnalogInput));
                    break;

                case BasicTypes.DIGITAL_OUTPUT:
                    arrayList.Add(new GlobalData.ComboBoxRange(ObjectCommands));
                    arrayList.Add(new GlobalData.ComboBoxRange(DoubleCommand));
                    break;

                case BasicTypes.ANALOG_OUTPUT:
                    arrayList.Add(new GlobalData.ComboBoxRange(AnalogOutput));
                    break;
            }
            return arrayList;
        }
        #endregion Serial generic methods
    }
}
