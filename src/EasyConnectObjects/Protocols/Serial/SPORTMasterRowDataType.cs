/*
 * Maps the four SPORT_Master ASDU type strings to a Gpc number, to a basic type, and to combobox
 * lists for the OT cell. The rows use these mappings in InitializeParameters, Save and
 * ModifyParameter. A type string outside the four known types makes both lookups throw.
 */
#region NameSpaces

using System;
using System.Collections;

using EasyConnect.GlobalData;
#endregion

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    internal class SPORTMasterRowDataType
    {
        #region Members

        internal const string SingleIndications = "Single Indications";

        internal const string MeasuredValues_S = "Measured Values(S)";

        internal const string SingleCommands = "Single Commands";

        internal const string DoubleCommands = "Double Commands";

        #endregion

        /// <summary>
        /// Gives "1" to "4" in the order Single Indications, Measured Values(S), Single Commands,
        /// Double Commands. Any other string, an empty one included, throws, and the error message
        /// names the value and the protocol.
        /// </summary>
        static internal string GetGpcNumber(string Type)
        {
            int Gpcnumber = -1;
            switch (Type)
            {
                case SingleIndications:
                    Gpcnumber = 1;
                    break;
                case MeasuredValues_S:
                    Gpcnumber = 2;
                    break;
                case SingleCommands:
                    Gpcnumber = 3;
                    break;
                case DoubleCommands:
                    Gpcnumber = 4;
                    break;
                default:
                    throw new Exception(Resource.configured + "'" + Type + "'" + Resource.valuein + " " + ProtocolList.getProtocolName("SPORT_Master") +" "+Resource.isnotdefined);
            }
            return Gpcnumber.ToString();
        }

        /// <summary>
        /// Single Commands and Double Commands both give DIGITAL_OUTPUT.
        /// </summary>
        static internal GlobalData.BasicTypes GetBasicType(string rowDataType)
        {
            switch (rowDataType)
            {
                case SingleIndications:
                    return BasicTypes.DIGITAL_INPUT;
                case MeasuredValues_S:
                    return BasicTypes.ANALOG_INPUT;
                case SingleCommands:
                case DoubleCommands:
                    return BasicTypes.DIGITAL_OUTPUT;
                default:
                    throw new Exception(Resource.nobasictypefoundfor + " " + rowDataType + " "+ Resource.in1 +" "+ ProtocolList.getProtocolName("SPORT_Master"));
            }
        }

        /// <summary>
        /// The full list, used by profile rows.
        /// </summary>
        static internal ArrayList GetRowDataTypeList()
        {
            ArrayList arr = new ArrayList();
            arr.Add(new ComboBoxRange(SingleIndications));
            arr.Add(new ComboBoxRange(MeasuredValues_S));
            arr.Add(new ComboBoxRange(SingleCommands));
            arr.Add(new ComboBoxRange(DoubleCommands));

            return arr;
        }

        /// <summary>
        /// The list for mapped rows. An ANALOG_OUTPUT or any other basic type has no entries, so
        /// the list comes back empty.
        /// </summary>
        static internal ArrayList GetRowDataTypeList(GlobalData.BasicTypes basicType)
        {
            ArrayList arr = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    arr.Add(new ComboBoxRange(SingleCommands));
                    arr.Add(new ComboBoxRange(DoubleCommands));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    arr.Add(new ComboBoxRange(MeasuredValues_S));
                    break;
                case BasicTypes.DIGITAL_INPUT:
                    arr.Add(new ComboBoxRange(SingleIndications));
                    break;
            }
            return arr;
        }
    }
}
