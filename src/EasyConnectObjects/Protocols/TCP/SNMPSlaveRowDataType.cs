/*
 * Translates the two supported SNMP slave data type names into GPC number text and a BasicTypes
 * value, and builds the combo box lists rows offer for the data type column. Unknown names make
 * GetGpcNumber and GetBasicType throw with a message built from Resource strings, which rows hit
 * in Save when DTYPE is empty or unrecognized. The list for a basic type is empty for anything but
 * digital or analog input, and SNMPSlaveStation.CanMap treats an empty list as not mappable.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    internal class SNMPSlaveRowDataType
    {
        #region Name Constants
        /// <summary>
        /// These texts serve as both the combo box items and the switch labels below, so changing
        /// one changes which saved DTYPE values are accepted.
        /// </summary>
        internal const string DigitalInput = "Digital Input";
        internal const string AnalogInput = "Analog Input";

        #endregion

        /// <summary>
        /// Returns "1" for Digital Input and "2" for Analog Input.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            int gpc = -1;
            switch (rowDataType)
            {
                case DigitalInput:
                    gpc = 1;
                    break;
                case AnalogInput:
                    gpc = 2;
                    break;
                default:
                    throw new Exception(Resource.configured + " '" + rowDataType + "' " + Resource.valuein + " " + GlobalData.ProtocolList.getProtocolName("SNMPSlave") + " " + Resource.isnotdefined);
            }

            return gpc.ToString();
        }

        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;
            switch (rowDataType)
            {
                case DigitalInput:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInput:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + GlobalData.ProtocolList.getProtocolName("SNMPSlave"));
            }
            return basicType;
        }

        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(SNMPSlaveRowDataType.DigitalInput));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new ComboBoxRange(SNMPSlaveRowDataType.AnalogInput));
                    break;
            }

            return rowDataTypeList;
        }

        internal static ArrayList GetRowDataTypeList()
        {
            ArrayList rowDataTypeList;
            rowDataTypeList = new ArrayList(){
                                new ComboBoxRange(SNMPSlaveRowDataType.DigitalInput),
                                new ComboBoxRange(SNMPSlaveRowDataType.AnalogInput)
            };

            return rowDataTypeList;
        }
    }
}
