/*
 * Maps the two supported OD choices onto the values that follow from them: "Alarm Indication"
 * gives OBJ "1", OT "Binary Input", GPC 1 and DIGITAL_INPUT, while "Alarm Reason" gives OBJ "2",
 * OT "Analog Input", GPC 2 and ANALOG_INPUT. These lookups take the display strings held in the
 * constants below as input. Apart from GetOTList, they throw on any other string, including null
 * or empty.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;
namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class SNTPClientRowDataType
    {
        // Specified combobox entry
        internal const string OD_Alarm_Indication = "Alarm Indication";
        internal const string OD_Alarm_Reason = "Alarm Reason";
        internal const string OT_BinaryInput = "Binary Input";// For Alarm Indication
        internal const string OT_AnalogInput = "Analog Input";// For Alarm Reason

        #region GET OBJ Value
        // Returns key2 value according to od param value
        internal static string GetOBJValue(string ODValue)
        {
            // The default case throws, so the empty initial value is never what gets returned.
            string key2Value = string.Empty;
            switch (ODValue)
            {
                case OD_Alarm_Indication:
                    key2Value = "1";
                    break;
                case OD_Alarm_Reason:
                    key2Value = "2";
                    break;

                default:
                    // Any OD other than the two constants is treated as unconfigured and stops the
                    // caller.
                    throw new Exception(Resource.objvaluenotdefinedforod + "' " + ODValue + " ' " + Resource.in1 + "HSB Master");
            }
            return key2Value;
        }
        #endregion
        #region GET GPC Number
        // Returns gpc number according to object type
        internal static string GetGpcNumber(string OTValue)
        {
            // The default case throws, so -1 is never returned; the result is the number as a
            // string, e.g. "Binary Input" gives "1".
            int gpcNumber = -1;
            switch (OTValue)
            {
                case OT_BinaryInput:
                    gpcNumber = 1;
                    break;

                case OT_AnalogInput:
                    gpcNumber = 2;
                    break;

                default:
                    throw new System.Exception(Resource.configured + "'" + OTValue + "'" + Resource.valuein + "HSB Master " + Resource.isnotdefined);
            }
            return gpcNumber.ToString();
        }
        #endregion
        #region GET Basic Type

        // Returns Basictype according to given OT value
        internal static BasicTypes GetBasicType(string OTValue)
        {
            // Same OT-to-type pairing that the OD-driven OT choice relies on, so a row's OD
            // decides its basic type.
            BasicTypes basicType;
            switch (OTValue)
            {
                case OT_BinaryInput:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;

                case OT_AnalogInput:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;

                default:
                    throw new Exception(Resource.findnobasictypeforot + " " + OTValue + " " + Resource.in1 + " HSB Master");
            }

            return basicType;
        }

        #endregion
        // Returns basic OD list
        internal static ArrayList GetODList()
        {
            // Only two entries are added; the constructor argument 4 is just the initial capacity.
            return new ArrayList(4) {
                        new ComboBoxRange(OD_Alarm_Indication),
                        new ComboBoxRange(OD_Alarm_Reason)
                    };
        }

        // Returns OT list based on od value
        internal static ArrayList GetOTList(string ODValue)
        {
            // Unlike the lookups above, an unknown OD does not throw here and yields an empty
            // list.
            ArrayList temp = new ArrayList();
            switch (ODValue)
            {
                case OD_Alarm_Indication:
                    temp.Add(new ComboBoxRange(OT_BinaryInput, OT_BinaryInput));
                    break;
                case OD_Alarm_Reason:
                    temp.Add(new ComboBoxRange(OT_AnalogInput, OT_AnalogInput));
                    break;
            }
            return temp;
        }

        // Returns OD list based on basic type
        internal static ArrayList GetODList(BasicTypes basicType)
        {
            // Builds the same two OD entries as the parameterless overload.
            return new ArrayList(4) {
                        new ComboBoxRange(OD_Alarm_Indication),
                        new ComboBoxRange(OD_Alarm_Reason)
                    };

        }

     
    }

}
