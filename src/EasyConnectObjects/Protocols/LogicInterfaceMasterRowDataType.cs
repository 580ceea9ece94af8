/*
 * Maps the display names of Logic Interface master row data types to GPC number strings and basic
 * types, and supplies the lists shown in row data type combo boxes. GetGpcNumber and GetBasicType
 * switch over the same name constants and throw for names they don't cover, so any new constant
 * must be added to both switches and to the lists. The logic expression helpers swap display text
 * and XML text in either direction. The CanIncludeBTInLogicExp overloads test the GPC strings that
 * GetGpcNumber produces.
 */
using System.Collections;
using System;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    class LogicInterfaceMasterRowDataType
    {
        internal const string Dig_Ind_Single_Bit = "Digital Indication Single Bit";
        internal const string Dig_Ind_Double_Bit = "Digital Indication Double Bit";
        internal const string Analog_Input_32 = "Analog Input 32 bit";
        internal const string Analog_Input = "Analog Input";
        internal const string Binary_Input = "Binary Input";
        internal const string Analog_Input_Float = "Analog Input Float";

        /// <summary>
        /// Binary_Input shares GPC 1 with the single-bit indication, so a GPC number can't be
        /// turned back into one name. Analog_Input has no case here and, like any unknown or null
        /// name, reaches the default branch, which throws with the protocol name in the message.
        /// </summary>
        internal static string GetGpcNumber(string objectType)
        {
            int gpcNumber = -1;
            switch (objectType)
            {
                
                case Dig_Ind_Single_Bit:
                case Binary_Input:
                    gpcNumber = 1;
                    break;
                case Dig_Ind_Double_Bit:
                    gpcNumber = 2;
                    break;
                case Analog_Input_32:
                    gpcNumber = 3;
                    break;
                case Analog_Input_Float:
                    gpcNumber = 4;
                    break;
                default:
                    throw (new System.Exception(Resource.configured + " '" + objectType + "' " + Resource.valuein + ProtocolList.getProtocolName("LogicInterface_Master") + " " + Resource.isnotdefined));
            }
            return (gpcNumber.ToString());
        }

        /// <summary>
        /// Every name that doesn't throw maps to DIGITAL_INPUT or ANALOG_INPUT, so NULL is never
        /// returned; e.g. "Digital Indication Double Bit" gives DIGITAL_INPUT even though its GPC
        /// number is 2.
        /// </summary>
        internal static BasicTypes GetBasicType(string DT)
        {
            BasicTypes bt = BasicTypes.NULL;
            switch (DT)
            {
                case Dig_Ind_Single_Bit:
                case Binary_Input:
                    bt = BasicTypes.DIGITAL_INPUT;
                    break;

                case Dig_Ind_Double_Bit:
                    bt = BasicTypes.DIGITAL_INPUT;
                    break;

                case Analog_Input_32:
                case Analog_Input_Float:
                case Analog_Input:
                    bt = BasicTypes.ANALOG_INPUT;
                    break;

                default:
                    throw new System.Exception(Resource.findnobasictypeforot + " " + DT + " " + Resource.in1 + " " + ProtocolList.getProtocolName("LogicInterface_Master"));
            }

            return bt;
        }

        /// <summary>
        /// Offers four of the six names; Binary_Input and Analog_Input are accepted by GetBasicType
        /// but are not offered here.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList()
            {
                new ComboBoxRange(Dig_Ind_Single_Bit),
                new ComboBoxRange(Dig_Ind_Double_Bit),
                new ComboBoxRange(Analog_Input_32),
                new ComboBoxRange(Analog_Input_Float)
            };
        }

        /// <summary>
        /// DIGITAL_INPUT yields the two indication types, ANALOG_INPUT only the 32-bit analog
        /// input, and any other basic type an empty list.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList list = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    list.Add(new ComboBoxRange(Dig_Ind_Single_Bit));
                    list.Add(new ComboBoxRange(Dig_Ind_Double_Bit));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    list.Add(new ComboBoxRange(Analog_Input_32));
                    break;
            }
            return list;
        }

        /// <summary>
        /// Replaces every occurrence of the display text with its XML form; String.Replace throws
        /// if btnVal is null or empty. GetDisplayLogicExp is the inverse, with its last two
        /// arguments in the opposite order.
        /// </summary>
        internal static string GetXmlLogicExp(string logicExp, string btnVal, string btnxml)
        {
            return logicExp.Replace(btnVal, btnxml);
        }

        internal static string GetDisplayLogicExp(string logicExp, string btnxml, string btnVal)
        {
            return logicExp.Replace(btnxml, btnVal);
        }

        /// <summary>
        /// True only for GPC "1" to "4" combined with one of the four input or output types; e.g.
        /// (ANALOG_OUTPUT, "3") gives true, while "5" or null gives false.
        /// </summary>
        internal static bool CanIncludeBTInLogicExp(BasicTypes bt, string gpcNum)
        {
            if (gpcNum == "1" || gpcNum == "2" || gpcNum == "3" || gpcNum == "4")
            {
                if (bt == BasicTypes.DIGITAL_INPUT || bt == BasicTypes.DIGITAL_OUTPUT || bt == BasicTypes.ANALOG_INPUT || bt == BasicTypes.ANALOG_OUTPUT)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// GPC "4" admits only ANALOG_INPUT, whatever the station. For GPC 1 to 3 a slave station
        /// admits all four input and output types and any other station only inputs, so
        /// (DIGITAL_OUTPUT, "2", master) gives false. stn is dereferenced unless gpcNum is "4".
        /// </summary>
        internal static bool CanIncludeBTInLogicExp(BasicTypes bt, string gpcNum, Station stn)
        {
            if (gpcNum == "4")
            {
                if (bt == BasicTypes.ANALOG_INPUT)
                    return true;
                else
                    return false;
            }
            else
            {
                if (stn.ElementType == ElementType.SlaveStation)
                {
                    if (gpcNum == "1" || gpcNum == "2" || gpcNum == "3")
                    {
                        if (bt == BasicTypes.DIGITAL_INPUT || bt == BasicTypes.DIGITAL_OUTPUT || bt == BasicTypes.ANALOG_INPUT || bt == BasicTypes.ANALOG_OUTPUT)
                            return true;
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                {
                    if (gpcNum == "1" || gpcNum == "2" || gpcNum == "3")
                    {
                        if (bt == BasicTypes.DIGITAL_INPUT || bt == BasicTypes.ANALOG_INPUT)
                            return true;
                        else
                            return false;
                    }
                    else
                        return false;
                }
            }
        }
    }
}
