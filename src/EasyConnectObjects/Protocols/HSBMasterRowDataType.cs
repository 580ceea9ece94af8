/*
 * Static lookup tables for HSB master rows, keyed by the Object (OD) and Object Type (OT) display
 * strings held in the constants below. Save uses GetOBJValue, GetGpcNumber and GetBasicType to
 * turn the chosen strings into codes and a basic type, and each throws on a string it does not
 * know, including an empty one. The list methods feed combo boxes. The one-argument forms serve
 * profile rows, and the forms taking a basic type serve mapped rows and return only output
 * combinations.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class HSBMasterRowDataType
    {
        #region Internal Constants

        /// <summary>
        /// Object names serve as both display text and stored XML values; GetOBJValue numbers them
        /// 1 to 6 in this order.
        /// </summary>
        internal const string OD_GatewayID = "Gateway ID";
        internal const string OD_GatewayState = "Gateway State";
        internal const string OD_ExternalTriggerPoint = "External trigger point";
        internal const string OD_ILCommunicationStatus = "IL Communication status";
        internal const string OD_GatewayHealthiness = "Gateway Healthiness";
        internal const string OD_SecondGatewayState = "Second Gateway State";

        /// <summary>
        /// Object type names; GetGpcNumber numbers them 1 to 4 in this order, and GetBasicType maps
        /// each to one basic type.
        /// </summary>
        internal const string OT_BinaryInput = "Binary Input";
        internal const string OT_AnalogInput = "Analog Input";
        internal const string OT_BinaryOutput = "Binary Output";
        internal const string OT_AnalogOutput = "Analog Output";

        #endregion

        #region Methods

        internal static string GetOBJValue(string ODValue)
        {
            string res = string.Empty;

            switch (ODValue)
            {
                case OD_GatewayID:
                    res = "1";
                    break;
                case OD_GatewayState:
                    res = "2";
                    break;
                case OD_ExternalTriggerPoint:
                    res = "3";
                    break;
                case OD_ILCommunicationStatus:
                    res = "4";
                    break;
                case OD_GatewayHealthiness:
                    res = "5";
                    break;
                case OD_SecondGatewayState:
                    res = "6";
                    break;
                default:
                    // An unknown OD, including an empty string, throws instead of returning the
                    // empty default.
                    throw new Exception(Resource.objvaluenotdefinedforod + "' " + ODValue + " ' " + Resource.in1 + ProtocolList.getProtocolName("HSB_Master"));
            }

            return res;
        }

        /// <summary>
        /// Returns the GPC code as a string; for example, "Binary Output" gives "3".
        /// </summary>
        internal static string GetGpcNumber(string OTValue)
        {
            int val = -1;
            switch (OTValue)
            {
                case OT_BinaryInput:
                    val = 1;
                    break;
                case OT_AnalogInput:
                    val = 2;
                    break;
                case OT_BinaryOutput:
                    val = 3;
                    break;
                case OT_AnalogOutput:
                    val = 4;
                    break;
                default:
                    throw new Exception(Resource.configured + "'" + OTValue + "'" + Resource.valuein + ProtocolList.getProtocolName("HSB_Master") + " " + Resource.isnotdefined);
            }

            return val.ToString();
        }

        internal static BasicTypes GetBasicType(string OTValue)
        {
            BasicTypes type;
            switch (OTValue)
            {
                case OT_BinaryInput:
                    type = BasicTypes.DIGITAL_INPUT;
                    break;
                case OT_AnalogInput:
                    type = BasicTypes.ANALOG_INPUT;
                    break;
                case OT_BinaryOutput:
                    type = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case OT_AnalogOutput:
                    type = BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypeforot + " " + OTValue + " " + Resource.in1 + " " + ProtocolList.getProtocolName("HSB_Master"));
            }

            return type;
        }

        /// <summary>
        /// Full object list for profile rows, in the same order as the OBJ codes.
        /// </summary>
        internal static ArrayList GetODList()
        {
            return new ArrayList() {
                                    new GlobalData.ComboBoxRange(OD_GatewayID),
                                    new GlobalData.ComboBoxRange(OD_GatewayState),
                                    new GlobalData.ComboBoxRange(OD_ExternalTriggerPoint),
                                    new GlobalData.ComboBoxRange(OD_ILCommunicationStatus),
                                    new GlobalData.ComboBoxRange(OD_GatewayHealthiness),
                                    new GlobalData.ComboBoxRange(OD_SecondGatewayState)
                                };
        }

        internal static ArrayList GetOTList(string ODValue)
        {
            ArrayList displayList = new ArrayList();
            // External trigger point offers only output types, Gateway Healthiness only Analog
            // Input, and the other four objects both input types. An unknown or empty object
            // yields an empty list.
            switch (ODValue)
            {
                case OD_GatewayID:
                case OD_GatewayState:
                case OD_ILCommunicationStatus:
                case OD_SecondGatewayState:
                    displayList.Add(new GlobalData.ComboBoxRange(OT_BinaryInput));
                    displayList.Add(new GlobalData.ComboBoxRange(OT_AnalogInput));
                    break;
                case OD_ExternalTriggerPoint:
                    displayList.Add(new GlobalData.ComboBoxRange(OT_BinaryOutput));
                    displayList.Add(new GlobalData.ComboBoxRange(OT_AnalogOutput));
                    break;
                case OD_GatewayHealthiness:
                    displayList.Add(new GlobalData.ComboBoxRange(OT_AnalogInput));
                    break;
            }

            return displayList;
        }

        /// <summary>
        /// For mapped rows, only an output basic type can use External trigger point; input types
        /// get an empty list.
        /// </summary>
        internal static ArrayList GetODList(BasicTypes basicType)
        {
            ArrayList displayList = new ArrayList();

            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                case BasicTypes.ANALOG_OUTPUT :
                    displayList.Add(new GlobalData.ComboBoxRange(OD_ExternalTriggerPoint));
                    break;
            }

            return displayList;
        }

        internal static ArrayList GetOTList(string ODValue, BasicTypes basicType)
        {
            ArrayList displayList = new ArrayList();

            // Returns at most one entry: the output OT matching basicType, and only for External
            // trigger point. For example, DIGITAL_OUTPUT yields Binary Output.
            switch (ODValue)
            {
                case OD_ExternalTriggerPoint:
                    if (basicType == BasicTypes.DIGITAL_OUTPUT)
                    {
                        displayList.Add(new GlobalData.ComboBoxRange(OT_BinaryOutput));
                    }
                    if (basicType == BasicTypes.ANALOG_OUTPUT)
                    {
                        displayList.Add(new GlobalData.ComboBoxRange(OT_AnalogOutput));
                    }
                    break;
            }

            return displayList;
        }

        #endregion
    }
}
