/*
 * Holds the fixed option names for Selbevio Modbus master rows and turns them into combo lists,
 * GPC numbers and basic point types.
 */
using System;
using log4net;
using log4net.Config;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SelbevioModbusMasterRowDataType
    {
        internal const string SingleIndications = "Single Indications"; 
        internal const string ReadHoldingRegister = "Read Holding Register";
        internal const string ReadInputRegister = "Read Input Register";

        internal const string Annunciator_events_mapped_to_SI = "Annunciator events mapped to SI";
        internal const string Alarm_Signals_mapped_to_SI = "Alarm Signals mapped to SI";
        internal const string Alarm_Signals_with_flags = "Alarm Signals with flags";

        /// <summary>
        /// Maps a format name to its GPC as a string: "Alarm Signals mapped to SI" gives "1",
        /// "Annunciator events mapped to SI" gives "2", and "Alarm Signals with flags" gives "3".
        /// Any other name gives "-1".
        /// </summary>
        internal static string GetGpcNumber(string Format)
        {
            int GpcNum = -1;
            switch (Format)
	        {
                case Alarm_Signals_mapped_to_SI:
                    GpcNum = 1;
                    break;
                case Annunciator_events_mapped_to_SI:
                    GpcNum = 2;
                    break;
                case Alarm_Signals_with_flags:
                    GpcNum = 3;
                    break;
                default:
                    break;
	        }
            return GpcNum.ToString();
        }
        /// <summary>
        /// The only object type offered is Single Indications.
        /// </summary>
        internal static ArrayList GetObjectTypeList()
        {
            ArrayList ComboList = new ArrayList()
            {
            new ComboBoxRange(SingleIndications)
            };
            return ComboList;
        }
        /// <summary>
        /// Returns an empty list whatever basic type is given. CanMap in the station relies on this
        /// count.
        /// </summary>
        internal static ArrayList GetObjectTypeList(BasicTypes basicType)
        {
            ArrayList ComboList = new ArrayList();
            return ComboList;
        }
        /// <summary>
        /// Offers only the two SI-mapped formats. "Alarm Signals with flags" has a GPC number but
        /// is not listed here.
        /// </summary>
        internal static ArrayList GetFormatTypeList()
        {
            ArrayList ComboList = new ArrayList()
            {
            new ComboBoxRange(Alarm_Signals_mapped_to_SI),
            new ComboBoxRange(Annunciator_events_mapped_to_SI)
            };
            return ComboList;
        }
        /// <summary>
        /// Only Single Indications maps to DIGITAL_INPUT. Every other object type gives
        /// BasicTypes.NULL.
        /// </summary>
        internal static BasicTypes GetBasicType(string OT)
        {
            BasicTypes basicType = BasicTypes.NULL;
            switch (OT)
            {
                case SingleIndications:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                default:
                    basicType = BasicTypes.NULL;
                    break;

            }
            return basicType;
        }
    }
}
