/*
 * Converts RP570 master data-type and function-type text into GPC numbers and basic I/O
 * categories, and builds the combobox lists that offer those texts. GetGpcNumber joins an object
 * type and a function with "$" and looks the pair up. GetBasicType sorts the resulting number,
 * once a caller turns it back into an int, into a BasicTypes group. The list methods hand out the
 * same constant strings that GetGpcNumber matches. There is no shared state, only constants and
 * static methods.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;
using EasyConnect;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// The constants below are used both as combobox text and, through the switch cases in
    /// GetGpcNumber, as lookup keys, so changing any value changes both what is shown and what
    /// GetGpcNumber accepts.
    /// </summary>
    class RP570MasterRowDataType
    {
        /// <summary>
        /// Single Indication, Double Indication, Analog Input and Pulse Counter are matched alone
        /// in GetGpcNumber; the other object types need a function type appended.
        /// </summary>
        internal const string SingleIndication = "Single Indication";
        internal const string DoubleIndication = "Double Indication";
        internal const string AnalogInput = "Analog Input";
        internal const string DigitalInput = "Digital Input";
        internal const string PulseCounter = "Pulse Counter";
        internal const string SingleCommands = "Single Commands";
        internal const string DoubleCommands = "Double Commands";
        internal const string DigitalOutput = "Digital Output";
        internal const string AnalogOutput = "Analog Output";
        internal const string StatusIndication = "Status Indication";

        #region Function types

        //Digital Input types
        internal const string DVMessage16bit_DVM = "DV Message 16bit - DVM";
        /// <summary>
        /// These tilde variants map to GPC 5 and 7, but neither GetFunctionTypeList nor
        /// GetExcelFunctionTypeList offers them.
        /// </summary>
        internal const string DVMessag_16bit_DVM = "DV Message ~16bit - DVM";
        internal const string DVLongMessage16bit_DVL = "DV Long Message 32bit - DVL";
        internal const string DVLongMessage_16bit_DVL = "DV Long Message ~32bit - DVL";

        //Single Commands function types
        internal const string ImmediateExecute_IXC = "Immediate Execute - IXC";
        /// <summary>
        /// This function is keyed under both Single Commands (GPC 10) and Double Commands (GPC 12),
        /// and the object type prefix keeps the two apart. GetFunctionTypeList offers it only for
        /// Single Commands.
        /// </summary>
        internal const string CheckBackBeforeExecute_CBXC = "Check Back Before Execute - CBXC";
        internal const string SIGeneralOuput_GOM = "SI General Ouput - GOM";

        //Double Commands function types
        internal const string DIGeneralOuput_GOM = "DI General Ouput - GOM";

        //Digital Output function types
        internal const string SetPointMessage_SPM15Bit = "Set Point Message-SPM15Bit";
        internal const string SetPointMessage_SPM8Bit = "Set Point Message-SPM8Bit";
        internal const string GeneralOutputMessage_GOM16Bit = "General Output Message-GOM16Bit";
        internal const string GeneralOutputMessage_GOM8Bit = "General Output Message-GOM8Bit";

        //Analog Output function types
        internal const string SetPointMessage_SPM = "Set Point Message - SPM";
        internal const string Unsigned12bit_GOM = "Unsigned 12bit - GOM";
        internal const string Signed16bit_GOM = "Signed 16bit - GOM";

        //Status Indication function types
        internal const string TerminalStatus_TSTA = "Terminal Status - TSTA";
        internal const string TerminalEvent_TEV = "Terminal Event - TEV";
        internal const string MemoryContents_MCM = "Memory Contents - MCM";
        internal const string SystemMessage_SYSM = "System Message - SYSM";
        internal const string EventRecord_FaultDistance_ERMFD = "Event Record-Fault Distance - ERMFD";

        #endregion Function types

        /// <summary>
        /// Returns the GPC number as a string. Example: ("Single Commands", "Immediate Execute -
        /// IXC") builds the key "Single Commands$Immediate Execute - IXC" and returns "9", while
        /// ("Single Indication", "") uses "Single Indication" alone and returns "1". A null
        /// function throws NullReferenceException at the CompareTo call.
        /// </summary>
        internal static string GetGpcNumber(string objectType, string function)
        {
            int gpcNumber = -1;
            String s = String.Empty;

            // An empty function means the object type is the whole key. A type that needs a
            // function but gets an empty one throws in the default case. So does a stand-alone
            // type given a non-empty function, because a key such as "Single Indication$x" has no
            // case.
            if (function.CompareTo(String.Empty) == 0)
            {
                s = objectType;
            }
            else
            {
                s = objectType + "$" + function;
            }

            // The numbers do not follow declaration order. Digital Output uses 14 and 20 to 22,
            // with Analog Output (15 to 17) and the first two Status Indication functions (18, 19)
            // between them.
            switch (s)
            {
                case SingleIndication:
                    gpcNumber = 1;
                    break;
                case DoubleIndication:
                    gpcNumber = 2;
                    break;
                case AnalogInput:
                    gpcNumber = 3;
                    break;
                case DigitalInput + "$" + DVMessage16bit_DVM:
                    gpcNumber = 4;
                    break;
                case DigitalInput + "$" + DVMessag_16bit_DVM:
                    gpcNumber = 5;
                    break;
                case DigitalInput + "$" + DVLongMessage16bit_DVL:
                    gpcNumber = 6;
                    break;
                case DigitalInput + "$" + DVLongMessage_16bit_DVL:
                    gpcNumber = 7;
                    break;
                case PulseCounter:
                    gpcNumber = 8;
                    break;
                case SingleCommands + "$" + ImmediateExecute_IXC:
                    gpcNumber = 9;
                    break;
                case SingleCommands + "$" + CheckBackBeforeExecute_CBXC:
                    gpcNumber = 10;
                    break;
                case SingleCommands + "$" + SIGeneralOuput_GOM:
                    gpcNumber = 11;
                    break;
                case DoubleCommands + "$" + CheckBackBeforeExecute_CBXC:
                    gpcNumber = 12;
                    break;
                case DoubleCommands + "$" + DIGeneralOuput_GOM:
                    gpcNumber = 13;
                    break;
                case DigitalOutput + "$" + SetPointMessage_SPM15Bit:
                    gpcNumber = 14;
                    break;
                case DigitalOutput + "$" + SetPointMessage_SPM8Bit:
                    gpcNumber = 20;
                    break;
                case DigitalOutput + "$" + GeneralOutputMessage_GOM16Bit:
                    gpcNumber = 21;
                    break;
                case DigitalOutput + "$" + GeneralOutputMessage_GOM8Bit:
                    gpcNumber = 22;
                    break;
                case AnalogOutput + "$" + SetPointMessage_SPM:
                    gpcNumber = 15;
                    break;
                case AnalogOutput + "$" + Unsigned12bit_GOM:
                    gpcNumber = 16;
                    break;
                case AnalogOutput + "$" + Signed16bit_GOM:
                    gpcNumber = 17;
                    break;
                case StatusIndication + "$" + TerminalStatus_TSTA:
                    gpcNumber = 18;
                    break;
                case StatusIndication + "$" + TerminalEvent_TEV:
                    gpcNumber = 19;
                    break;
                case StatusIndication + "$" + MemoryContents_MCM:
                    gpcNumber = 23;
                    break;
                case StatusIndication + "$" + SystemMessage_SYSM:
                    gpcNumber = 24;
                    break;
                case StatusIndication + "$" + EventRecord_FaultDistance_ERMFD:
                    gpcNumber = 25;
                    break;
                default:
                    // Any unmatched pair ends here, and the message quotes both inputs, so the
                    // method never returns the initial -1.
                    throw new Exception(Resource.configured + "'" + objectType + "' - '" + function + "'" + Resource.valuein+" "+ProtocolList.getProtocolName("RP570_Master") + " " + Resource.isnotdefined);
            }
            return gpcNumber.ToString();
        }

        /// <summary>
        /// Every number 1 to 25 that GetGpcNumber can produce has a case, so parsing its result and
        /// passing it here does not throw. The grouping follows the GPC number, not the object type
        /// name: 4 to 8 (Digital Input and Pulse Counter) give ANALOG_INPUT, 18 and 19 (Status
        /// Indication) give DIGITAL_INPUT, and 14 and 20 to 22 (Digital Output) give ANALOG_OUTPUT.
        /// </summary>
        internal static BasicTypes GetBasicType(int gpcNo)
        {
            BasicTypes basicType;
            switch (gpcNo)
            {
                case 1:
                case 2:
                case 18:
                case 19:
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                case 20:
                case 21:
                case 22:
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                case 23:
                case 24:
                case 25:
                    // The remaining Status Indication functions map to NOT_DEFINED instead of
                    // throwing, so only numbers outside 1 to 25 reach the default.
                    basicType = BasicTypes.NOT_DEFINED;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypeforthegpcnumber+" : " + gpcNo + " "+Resource.in1+" " + ProtocolList.getProtocolName("RP570_Master"));
            }
            return basicType;
        }


        //Query Module Object Screen
        //if Protocol is RP570.GetRowDataType populates the Data Type combobox
        internal static ArrayList GetRowDataTypeList()
        {
            // Nine object types in a fresh list on each call; Status Indication is left out of
            // this list, though GetGpcNumber still accepts its function pairs.
            ArrayList arl = new ArrayList { new ComboBoxRange(SingleIndication),
                                            new ComboBoxRange(DoubleIndication),
                                            new ComboBoxRange(AnalogInput),
                                            new ComboBoxRange(DigitalInput),
                                            new ComboBoxRange(PulseCounter),
                                            new ComboBoxRange(SingleCommands),
                                            new ComboBoxRange(DoubleCommands),
                                            new ComboBoxRange(DigitalOutput),
                                            new ComboBoxRange(AnalogOutput)
                                          };
            return arl;
        }

        /// <summary>
        /// Offers object types by basic type. The grouping follows the type names, so Digital Input
        /// is listed under DIGITAL_INPUT even though its GPC numbers give ANALOG_INPUT in
        /// GetBasicType, and Digital Output is listed under DIGITAL_OUTPUT while its numbers give
        /// ANALOG_OUTPUT.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList arl = new ArrayList();
            // NOT_DEFINED and any other basic type have no case and return an empty list.
            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    arl.Add(new ComboBoxRange(SingleCommands));
                    arl.Add(new ComboBoxRange(DoubleCommands));
                    arl.Add(new ComboBoxRange(DigitalOutput));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    arl.Add(new ComboBoxRange(AnalogInput));
                    arl.Add(new ComboBoxRange(PulseCounter));
                    break;
                case BasicTypes.DIGITAL_INPUT:
                    arl.Add(new ComboBoxRange(SingleIndication));
                    arl.Add(new ComboBoxRange(DoubleIndication));
                    arl.Add(new ComboBoxRange(DigitalInput));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    arl.Add(new ComboBoxRange(AnalogOutput));
                    break;
            }
            return arl;
        }

        /// <summary>
        /// Gives the function choices for one object type. Stand-alone types, Status Indication and
        /// unknown strings fall through and return an empty list, which matches the empty function
        /// GetGpcNumber expects for the stand-alone types.
        /// </summary>
        internal static ArrayList GetFunctionTypeList(string objectType)
        {
            ArrayList arl = new ArrayList();
            switch (objectType)
            {
                case  DigitalInput:
                    arl.Add(new ComboBoxRange(DVMessage16bit_DVM));
                    arl.Add(new ComboBoxRange(DVLongMessage16bit_DVL));
                    break;
                // All three offered functions have Single Commands keys in GetGpcNumber (9, 10,
                // 11).
                case  SingleCommands:
                    arl.Add(new ComboBoxRange(ImmediateExecute_IXC));
                    arl.Add(new ComboBoxRange(CheckBackBeforeExecute_CBXC));
                    arl.Add(new ComboBoxRange(SIGeneralOuput_GOM));
                    break;
                case  DoubleCommands:
                    arl.Add(new ComboBoxRange(DIGeneralOuput_GOM));
                    break;
                // Each of the four offered entries has a Digital Output key in GetGpcNumber (14,
                // 20, 21, 22).
                case  DigitalOutput:
                    arl.Add(new ComboBoxRange(SetPointMessage_SPM15Bit));
                    arl.Add(new ComboBoxRange(SetPointMessage_SPM8Bit));
                    arl.Add(new ComboBoxRange(GeneralOutputMessage_GOM16Bit));
                    arl.Add(new ComboBoxRange(GeneralOutputMessage_GOM8Bit));
                    break;
                case  AnalogOutput:
                    arl.Add(new ComboBoxRange(SetPointMessage_SPM));
                    arl.Add(new ComboBoxRange(Unsigned12bit_GOM));
                    arl.Add(new ComboBoxRange(Signed16bit_GOM));
                    break;
            }
            return arl;
        }

        //Used in Import Export
        internal static ArrayList GetExcelFunctionTypeList()
        {
            // A flat list of all function types with no object type grouping, so a function text
            // alone cannot tell Single and Double Commands apart for CBXC. It is the only list
            // here that includes the Status Indication functions, and it leaves out the two tilde
            // variants.
            ArrayList arl = new ArrayList { new ComboBoxRange(DVMessage16bit_DVM),
                                            new ComboBoxRange(DVLongMessage16bit_DVL),
                                            new ComboBoxRange(ImmediateExecute_IXC),
                                            new ComboBoxRange(CheckBackBeforeExecute_CBXC),
                                            new ComboBoxRange(SIGeneralOuput_GOM),
                                            new ComboBoxRange(DIGeneralOuput_GOM),
                                            new ComboBoxRange(SetPointMessage_SPM15Bit),
                                            new ComboBoxRange(SetPointMessage_SPM8Bit),
                                            new ComboBoxRange(GeneralOutputMessage_GOM16Bit),
                                            new ComboBoxRange(GeneralOutputMessage_GOM8Bit),
                                            new ComboBoxRange(SetPointMessage_SPM),
                                            new ComboBoxRange(Unsigned12bit_GOM),
                                            new ComboBoxRange(Signed16bit_GOM),
                                            new ComboBoxRange(TerminalStatus_TSTA),
                                            new ComboBoxRange(TerminalEvent_TEV),
                                            new ComboBoxRange(MemoryContents_MCM),
                                            new ComboBoxRange(SystemMessage_SYSM),
                                            new ComboBoxRange(EventRecord_FaultDistance_ERMFD),
                                          };
            // A new ArrayList is built on each call, so a caller that changes it does not affect
            // later calls.
            return arl;
        }
    }
}
