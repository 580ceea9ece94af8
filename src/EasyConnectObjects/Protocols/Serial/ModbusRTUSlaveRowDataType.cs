/*
 * Maps the labels a Modbus RTU slave data point is configured with (object type, function, format)
 * to numeric codes, basic types and lists of choices. The lists narrow the choices step by step:
 * basic type to object types, object type to functions, and object type plus function to formats.
 * GetGpcNumber then joins the three chosen labels with "$" and looks the result up to get a
 * numeric code. The auto-map lists hold comma-separated strings such as "AI, Read Holding
 * Register, Float". GetAutoMapTypesList expands these strings back into labels, GetMultiplyFactor
 * returns 1, 2 or 4 from an object type and format, and whetherTocheckAddressOverLap compares two
 * such strings token by token. All state is constant strings, so every method is static and the
 * methods can be called in any order.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Holds only constants and static lookup methods, so no instance state exists and none of the
    /// methods depend on earlier calls.
    /// </summary>
    class ModbusRTUSlaveRowDataType
    {
               
        /// <summary>
        /// Object-type labels: GetBasicType and GetFunctionTypeList switch on these exact strings,
        /// and GetGpcNumber uses them as the first "$"-separated part of its lookup key.
        /// </summary>
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string PulseCounters = "Pulse Counters";
        internal const string SingleCommands = "Single Commands";
        internal const string DoubleCommands = "Double Commands";
        internal const string AnalogOutputs = "Analog Outputs";

        //functionTypes_of_rowDataventries
        internal const string ReadCoilStatus = "Read Coil Status";
        /// <summary>
        /// GetFunctionTypeList offers these labels, and GetGpcNumber uses the same spelling as the
        /// second part of its key, so renaming one means updating the matching case strings as
        /// well.
        /// </summary>
        internal const string ReadDiscreteInputs = "Read Discrete Inputs";
        internal const string ReadHoldingRegister = "Read Holding Register";
        internal const string ReadInputRegister = "Read Input Register";
        internal const string ForceSingleCoil = "Force Single Coil";
        internal const string ForceMultipleCoils = "Force Multiple Coils";
        internal const string ForceSingleRegister = "Force Single Register";
        internal const string ForceMultipleRegister = "Force Multiple Register";

        //FormatTypes_of_Rowdataventries
        internal const string Double = "Double";
        internal const string Float = "Float";
        /// <summary>
        /// Display spelling; GetGpcNumber does not match it, since its cases use the
        /// Float2Registers_lsw_msw_XML_Value spelling below.
        /// </summary>
        internal const string Float2Registers_lsw_msw = "Float (lsw-msw)";
        /// <summary>
        /// Spelling that GetGpcNumber's cases expect for this format; GetFormatList pairs it with
        /// the display spelling in the same ComboBoxRange.
        /// </summary>
        internal const string Float2Registers_lsw_msw_XML_Value = "Float 2-Registers(lsw-msw)";
        internal const string Signed32Bit_lsw_msw = "Signed 32 bit(lsw-msw)";
        internal const string Signed32Bit_msw_lsw = "Signed 32 bit(msw-lsw)";
        internal const string SignedSingleRegister = "Signed Single Register";
        internal const string Unsigned32Bit_lsw_msw = "Unsigned 32 bit(lsw-msw)";
        /// <summary>
        /// Display spelling with a capital "U"; the GetGpcNumber cases only match the "UnSigned"
        /// spelling held in Unsigned3Bit_msw_lsw_XML_Value.
        /// </summary>
        internal const string Unsigned3Bit_msw_lsw = "Unsigned 32 bit(msw-lsw)";
        internal const string UnsignedSingleRegister = "Unsigned Single Register";

        // Added in XML files as value but dislayed as 
        // Float (lsw-msw), Unsigned 32 bit(lsw-msw), 
        // Unsigned 32 bit(msw-lsw) & Unsigned Single Register

        internal const string Unsigned32Bit_lsw_msw_XML_Value = "UnSigned 32 bit(lsw-msw)";
        /// <summary>
        /// Paired with Unsigned3Bit_msw_lsw in GetFormatList; these "UnSigned" spellings are the
        /// only ones the GetGpcNumber cases recognise for unsigned formats.
        /// </summary>
        internal const string Unsigned3Bit_msw_lsw_XML_Value = "UnSigned 32 bit(msw-lsw)";
        internal const string UnsignedSingleRegister_XML_Value = "UnSigned Single Register";

        //Automapping Type
        internal const string SI_ReadCoilStatus = "SI, Read Coil Status";
        internal const string SI_ReadDiscreteInputs = "SI, Read Discrete Inputs";
        internal const string DI_ReadCoilStatus = "DI, Read Coil Status";
        internal const string DI_ReadDiscreteInputs = "DI, Read Discrete Inputs";
        internal const string SC_ForceSingleCoil = "SC, Force Single Coil";
        internal const string DC_ForceMultipleCoils = "DC, Force Multiple Coils";

        //Automapping type with format - Analog Input
        internal const string AI_ReadHoldRegister_Signed32_msw_lsw = "AI, Read Holding Register, Signed 32 (msw-lsw)";
        internal const string AI_ReadHoldRegister_Signed32_lsw_msw = "AI, Read Holding Register, Signed 32 (lsw-msw)";
        internal const string AI_ReadHoldRegister_Unsigned32_msw_lsw = "AI, Read Holding Register, Unsigned 32 (msw-lsw)";
        internal const string AI_ReadHoldRegister_Unsigned32_lsw_msw = "AI, Read Holding Register, Unsigned 32 (lsw-msw)";
        internal const string AI_ReadHoldRegister_SignedSingleRegister = "AI, Read Holding Register, Signed Single Register";
        internal const string AI_ReadHoldRegister_UnsignedSingleRegister = "AI, Read Holding Register, Unsigned Single Register";
        internal const string AI_ReadHoldRegister_Float = "AI, Read Holding Register, Float";
        internal const string AI_ReadHoldRegister_Float_lsw_msw = "AI, Read Holding Register, Float (lsw-msw)";
        internal const string AI_ReadHoldRegister_Double = "AI, Read Holding Register, Double";

        /// <summary>
        /// Same nine formats as the holding-register group above, with the function part "Read
        /// Input Register"; GetAutoMapRowDataTypeList lists both groups under ANALOG_INPUT.
        /// </summary>
        internal const string AI_ReadInputRegister_Signed32_msw_lsw = "AI, Read Input Register, Signed 32 (msw-lsw)";
        internal const string AI_ReadInputRegister_Signed32_lsw_msw = "AI, Read Input Register, Signed 32 (lsw-msw)";
        internal const string AI_ReadInputRegister_Unsigned32_msw_lsw = "AI, Read Input Register, Unsigned 32 (msw-lsw)";
        internal const string AI_ReadInputRegister_Unsigned32_lsw_msw = "AI, Read Input Register, Unsigned 32 (lsw-msw)";
        internal const string AI_ReadInputRegister_SignedSingleRegister = "AI, Read Input Register, Signed Single Register";
        internal const string AI_ReadInputRegister_UnsignedSingleRegister = "AI, Read Input Register, Unsigned Single Register";
        internal const string AI_ReadInputRegister_Float = "AI, Read Input Register, Float";
        internal const string AI_ReadInputRegister_Float_lsw_msw = "AI, Read Input Register, Float (lsw-msw)";
        internal const string AI_ReadInputRegister_Double = "AI, Read Input Register, Double";

        //Automapping type with format - Pulse counters
        internal const string PC_ReadHoldRegister_Signed32_lsw_msw = "PC, Read Holding Register, Signed 32 (lsw-msw)";
        internal const string PC_ReadHoldRegister_Signed32_msw_lsw = "PC, Read Holding Register, Signed 32 (msw-lsw)";
        internal const string PC_ReadHoldRegister_SignedSingleRegister = "PC, Read Holding Register, Signed Single Register";
        internal const string PC_ReadHoldRegister_Unsigned32_lsw_msw = "PC, Read Holding Register, Unsigned 32 (lsw-msw)";
        internal const string PC_ReadHoldRegister_Unsigned32_msw_lsw = "PC, Read Holding Register, Unsigned 32 (msw-lsw)";
        internal const string PC_ReadHoldRegister_UnsignedSingleRegister = "PC, Read Holding Register, Unsigned Single Register";


        // Automapping types with format - Analog Output
        internal const string AO_ForceSingleRegister_SignedSingleRegister = "AO, Force Single Register, Signed Single Register";
        internal const string AO_ForceSingleRegister_UnsignedSingleRegister = "AO, Force Single Register, Unsigned Single Register";
        internal const string AO_ForceMultipleRegister_Signed32_lsw_msw = "AO, Force Multiple Register, Signed 32 (lsw-msw)";
        internal const string AO_ForceMultipleRegister_Signed32_msw_lsw = "AO, Force Multiple Register, Signed 32 (msw-lsw)";
        internal const string AO_ForceMultipleRegister_Unsigned32_lsw_msw = "AO, Force Multiple Register, Unsigned 32 (lsw-msw)";
        internal const string AO_ForceMultipleRegister_Unsigned32_msw_lsw = "AO, Force Multiple Register, Unsigned 32 (msw-lsw)";
        internal const string AO_ForceMultipleRegister_Float = "AO, Force Multiple Register, Float";
        internal const string AO_ForceMultipleRegister_Float_lsw_msw = "AO, Force Multiple Register, Float (lsw-msw)";

        /// <summary>
        /// Builds the key objectType$function, or objectType$function$format when format is empty,
        /// and returns the matching code as a decimal string. Example: "Analog Inputs", "Read
        /// Holding Register", "Float" gives "Analog Inputs$Read Holding Register$Float", which
        /// returns "11". Any unknown combination throws.
        /// </summary>
        internal static string GetGpcNumber(string objectType, string function, string format)
        {
            // The -1 start value is never returned, because every case assigns a code and the
            // default case throws instead of breaking.
            int gpcNumber = -1;
            string rowDataType=String.Empty;

            // Digital object types are looked up with no format part, so callers must pass
            // String.Empty as the format for them; a non-empty format turns the key into a
            // three-part string no digital case matches. A null format throws
            // NullReferenceException here.
            if(format.CompareTo(String.Empty) == 0)
            {
                rowDataType = objectType + "$" + function;
            }
            else
            {
                rowDataType = objectType + "$" + function + "$" + format;
            }
            
                
                // Matching is exact and case-sensitive. Format parts must use the XML spellings
                // ("UnSigned ...", "Float 2-Registers(lsw-msw)"), not the display spellings or the
                // auto-map spellings such as "Signed 32 (msw-lsw)".
                switch (rowDataType)
                {
                    // Cases 1 to 4 and 21 to 22 are the digital types and have two-part keys; all
                    // other cases include a format.
                    case "Single Indications$Read Coil Status":
                        gpcNumber = 1;
                        break;
                    case "Single Indications$Read Discrete Inputs":
                        gpcNumber = 2;
                        break;
                    case "Double Indications$Read Coil Status":
                        gpcNumber = 3;
                        break;
                    case "Double Indications$Read Discrete Inputs":
                        gpcNumber = 4;
                        break;
                    case "Analog Inputs$Read Holding Register$Signed Single Register":
                        gpcNumber = 5;
                        break;
                    // "UnSigned" here is the Unsigned*_XML_Value spelling; "Unsigned Single
                    // Register" as shown in the UI would fall through to the default case and
                    // throw.
                    case "Analog Inputs$Read Holding Register$UnSigned Single Register":
                        gpcNumber = 6;
                        break;
                    case "Analog Inputs$Read Holding Register$Signed 32 bit(msw-lsw)":
                        gpcNumber = 7;
                        break;
                    case "Analog Inputs$Read Holding Register$Signed 32 bit(lsw-msw)":
                        gpcNumber = 8;
                        break;
                    case "Analog Inputs$Read Holding Register$UnSigned 32 bit(msw-lsw)":
                        gpcNumber = 9;
                        break;
                    case "Analog Inputs$Read Holding Register$UnSigned 32 bit(lsw-msw)":
                        gpcNumber = 10;
                        break;
                    case "Analog Inputs$Read Holding Register$Float":
                        gpcNumber = 11;
                        break;
                    case "Analog Inputs$Read Holding Register$Float 2-Registers(lsw-msw)":
                        gpcNumber = 12;
                        break;
                    case "Analog Inputs$Read Holding Register$Double":
                        gpcNumber = 13;
                        break;
                    case "Analog Inputs$Read Input Register$UnSigned Single Register":
                        gpcNumber = 14;
                        break;
                    case "Pulse Counters$Read Holding Register$Signed Single Register":
                        gpcNumber = 15;
                        break;
                    case "Pulse Counters$Read Holding Register$UnSigned Single Register":
                        gpcNumber = 16;
                        break;
                    case "Pulse Counters$Read Holding Register$Signed 32 bit(msw-lsw)":
                        gpcNumber = 17;
                        break;
                    case "Pulse Counters$Read Holding Register$Signed 32 bit(lsw-msw)":
                        gpcNumber = 18;
                        break;
                    case "Pulse Counters$Read Holding Register$UnSigned 32 bit(msw-lsw)":
                        gpcNumber = 19;
                        break;
                    case "Pulse Counters$Read Holding Register$UnSigned 32 bit(lsw-msw)":
                        gpcNumber = 20;
                        break;
                    case "Single Commands$Force Single Coil":
                        gpcNumber = 21;
                        break;
                    case "Double Commands$Force Multiple Coils":
                        gpcNumber = 22;
                        break;
                    case "Analog Outputs$Force Single Register$Signed Single Register":
                        gpcNumber = 23;
                        break;
                    case "Analog Outputs$Force Single Register$UnSigned Single Register":
                        gpcNumber = 24;
                        break;
                    case "Analog Outputs$Force Multiple Register$Signed 32 bit(msw-lsw)":
                        gpcNumber = 25;
                        break;
                    case "Analog Outputs$Force Multiple Register$Signed 32 bit(lsw-msw)":
                        gpcNumber = 26;
                        break;
                    case "Analog Outputs$Force Multiple Register$UnSigned 32 bit(msw-lsw)":
                        gpcNumber = 27;
                        break;
                    case "Analog Outputs$Force Multiple Register$UnSigned 32 bit(lsw-msw)":
                        gpcNumber = 28;
                        break;
                    case "Analog Outputs$Force Multiple Register$Float":
                        gpcNumber = 29;
                        break;
                    case "Analog Outputs$Force Multiple Register$Float 2-Registers(lsw-msw)":
                        gpcNumber = 30;
                        break;
                    // Codes 31 to 36 combine Force Single Register with 32-bit and float formats,
                    // which GetFormatList never offers; they are still accepted when such a
                    // combination is passed in directly.
                    case "Analog Outputs$Force Single Register$Signed 32 bit(msw-lsw)":
                        gpcNumber = 31;
                        break;
                    case "Analog Outputs$Force Single Register$Signed 32 bit(lsw-msw)":
                        gpcNumber = 32;
                        break;
                    case "Analog Outputs$Force Single Register$UnSigned 32 bit(msw-lsw)":
                        gpcNumber = 33;
                        break;
                    case "Analog Outputs$Force Single Register$UnSigned 32 bit(lsw-msw)":
                        gpcNumber = 34;
                        break;
                    case "Analog Outputs$Force Single Register$Float":
                        gpcNumber = 35;
                        break;
                    case "Analog Outputs$Force Single Register$Float 2-Registers(lsw-msw)":
                        gpcNumber = 36;
                        break;
                    // Codes 37 and 38 combine Force Multiple Register with single-register
                    // formats, which are also absent from GetFormatList's list for that function.
                    case "Analog Outputs$Force Multiple Register$Signed Single Register":
                        gpcNumber = 37;
                        break;
                    case "Analog Outputs$Force Multiple Register$UnSigned Single Register":
                        gpcNumber = 38;
                        break;
                    case "Analog Inputs$Read Input Register$Float":
                        gpcNumber = 39;
                        break;
                    case "Analog Inputs$Read Input Register$Float 2-Registers(lsw-msw)":
                        gpcNumber = 40;
                        break;
                    // The codes are not contiguous: 40 is followed by 47. Callers must therefore
                    // treat the result as a code, not as a position in any list.
                    case "Analog Inputs$Read Input Register$Signed Single Register":
                        gpcNumber = 47;
                        break;
                    case "Analog Inputs$Read Input Register$Signed 32 bit(msw-lsw)":
                        gpcNumber = 48;
                        break;
                    case "Analog Inputs$Read Input Register$Signed 32 bit(lsw-msw)":
                        gpcNumber = 49;
                        break;
                    case "Analog Inputs$Read Input Register$UnSigned 32 bit(msw-lsw)":
                        gpcNumber = 50;
                        break;
                    case "Analog Inputs$Read Input Register$UnSigned 32 bit(lsw-msw)":
                        gpcNumber = 51;
                        break;
                    case "Analog Inputs$Read Input Register$Double":
                        gpcNumber = 52;
                        break;
                    default:
                        // The message names the three inputs in quotes and the protocol name
                        // returned by ProtocolList for "Modbus_RTU_Slave". The format is included
                        // even when it was empty and the key had only two parts.
                        throw new Exception(
                            Resource.configured + "'" + objectType + "' - '" + function + "' - '" + format + "'"
                            + Resource.valuein + " " + ProtocolList.getProtocolName("Modbus_RTU_Slave") + " " + Resource.isnotdefined);
                }
             // Returned as a string, so callers receive, for example, "11" rather than the
             // integer.
             return gpcNumber.ToString();
            }

        /*
         *  Get the BasicType according to the corresponding Row Data Type
         */
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            // Maps an object-type label to its BasicTypes group; this is the reverse of
            // GetRowDataTypeList(BasicTypes).
            BasicTypes rowDataTypeBasicType;
            switch (rowDataType)
            {
                // Single and Double variants share one basic type, so the mapping cannot be
                // reversed uniquely; the reverse list therefore returns both labels.
                case SingleIndications:
                case DoubleIndications:
                    rowDataTypeBasicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInputs:
                case PulseCounters:
                    rowDataTypeBasicType = BasicTypes.ANALOG_INPUT;
                    break;
                case SingleCommands:
                case DoubleCommands:
                    rowDataTypeBasicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case AnalogOutputs:
                    rowDataTypeBasicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                // Any label outside the seven object-type constants throws, including auto-map
                // strings and null.
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("Modbus_RTU_Slave"));                    
            }
            return rowDataTypeBasicType;
        }

        /*
        * Get the rowDataType according to the BasicType
        */
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            // Returns a new list on every call; a basic type with no case gives an empty list
            // rather than an error.
            ArrayList rowDataTypelist = new ArrayList();
            switch (basicType)
            {
                // Each case lists exactly the labels that GetBasicType maps to that same basic
                // type, so the two methods stay consistent.
                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypelist.Add(new ComboBoxRange(SingleCommands));
                    rowDataTypelist.Add(new ComboBoxRange(DoubleCommands));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    rowDataTypelist.Add(new ComboBoxRange(AnalogInputs));
                    rowDataTypelist.Add(new ComboBoxRange(PulseCounters));
                    break;
                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypelist.Add(new ComboBoxRange(SingleIndications));
                    rowDataTypelist.Add(new ComboBoxRange(DoubleIndications));       
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypelist.Add(new ComboBoxRange(AnalogOutputs));                    
                    break;
            }
            return rowDataTypelist;
        }

        /// <summary>
        /// Overload with no argument that lists only the three output object types (commands and
        /// analog outputs), with no input types.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            ArrayList rowDataTypelist = new ArrayList();
            rowDataTypelist.Add(new ComboBoxRange(SingleCommands));
            rowDataTypelist.Add(new ComboBoxRange(DoubleCommands));
            rowDataTypelist.Add(new ComboBoxRange(AnalogOutputs));           
            return rowDataTypelist;
        }

        /*
        * Get the function type according to objectTypes
        */
        internal static ArrayList GetFunctionTypeList(string objectType)
        {
            // The result feeds GetFormatList and, together with the object type, forms the first
            // two parts of GetGpcNumber's key; an unknown object type gives an empty list.
            ArrayList functionTypeList = new ArrayList();
            switch (objectType)
            {
                case SingleIndications:
                case DoubleIndications:
                    functionTypeList.Add(new ComboBoxRange(ReadCoilStatus));
                    functionTypeList.Add(new ComboBoxRange(ReadDiscreteInputs));
                    break;
                case AnalogInputs:
                    functionTypeList.Add(new ComboBoxRange(ReadHoldingRegister));
                    functionTypeList.Add(new ComboBoxRange(ReadInputRegister));                    
                    break;
                // Pulse Counters get only Read Holding Register; GetGpcNumber has no Pulse
                // Counters case with Read Input Register.
                case PulseCounters:
                    functionTypeList.Add(new ComboBoxRange(ReadHoldingRegister));                    
                    break;
                // Single and Double Commands each have one function, matching the two-part keys
                // "Single Commands$Force Single Coil" and "Double Commands$Force Multiple Coils"
                // in GetGpcNumber.
                case SingleCommands:
                    functionTypeList.Add(new ComboBoxRange(ForceSingleCoil));
                    break;
                case DoubleCommands:
                    functionTypeList.Add(new ComboBoxRange(ForceMultipleCoils));
                    break;
                case AnalogOutputs:
                    functionTypeList.Add(new ComboBoxRange(ForceSingleRegister));
                    functionTypeList.Add(new ComboBoxRange(ForceMultipleRegister));                    
                    break;
            }
            return functionTypeList;
        }

        /*
        * Get the format type according to objectTypes and value type
        */
        internal static ArrayList GetFormatList(string objectType, string functionType)
        {
            // Uses the same "$" joining as GetGpcNumber, so the case labels below are the first
            // two parts of GetGpcNumber's three-part keys.
            string formatType = String.Empty;
            ArrayList formatTypelist = new ArrayList();
           
            formatType = objectType + "$" + functionType;
            // Digital object types match no case and get an empty list, which agrees with
            // GetGpcNumber expecting an empty format for them.
            switch (formatType)
            {
                case "Analog Inputs$Read Holding Register":
                case "Analog Inputs$Read Input Register":
                    // Double appears for analog inputs only; the Analog Outputs lists below have
                    // no Double entry, and GetGpcNumber has no Analog Outputs case with Double.
                    formatTypelist.Add(new ComboBoxRange(Double));
                    formatTypelist.Add(new ComboBoxRange(Float));
                    // The second argument is the XML spelling that GetGpcNumber matches; formats
                    // whose display and XML spellings are the same are added with one argument.
                    formatTypelist.Add(new ComboBoxRange(Float2Registers_lsw_msw, 
                                            ModbusRTUSlaveRowDataType.Float2Registers_lsw_msw_XML_Value));
                    formatTypelist.Add(new ComboBoxRange(Signed32Bit_lsw_msw));
                    formatTypelist.Add(new ComboBoxRange(Signed32Bit_msw_lsw));
                    formatTypelist.Add(new ComboBoxRange(SignedSingleRegister));
                    formatTypelist.Add(new ComboBoxRange(Unsigned32Bit_lsw_msw, 
                                            ModbusRTUSlaveRowDataType.Unsigned32Bit_lsw_msw_XML_Value));
                    formatTypelist.Add(new ComboBoxRange(Unsigned3Bit_msw_lsw, 
                                            ModbusRTUSlaveRowDataType.Unsigned3Bit_msw_lsw_XML_Value));
                    formatTypelist.Add(new ComboBoxRange(UnsignedSingleRegister, 
                                            ModbusRTUSlaveRowDataType.UnsignedSingleRegister_XML_Value));
                    break;
                // Same as the analog input list but without Double and the two float formats,
                // matching Pulse Counters codes 15 to 20 in GetGpcNumber.
                case "Pulse Counters$Read Holding Register":
                    formatTypelist.Add(new ComboBoxRange(Signed32Bit_lsw_msw));
                    formatTypelist.Add(new ComboBoxRange(Signed32Bit_msw_lsw));
                    formatTypelist.Add(new ComboBoxRange(SignedSingleRegister));
                    formatTypelist.Add(new ComboBoxRange(Unsigned32Bit_lsw_msw, Unsigned32Bit_lsw_msw_XML_Value));
                    formatTypelist.Add(new ComboBoxRange(Unsigned3Bit_msw_lsw, Unsigned3Bit_msw_lsw_XML_Value));
                    formatTypelist.Add(new ComboBoxRange(UnsignedSingleRegister, UnsignedSingleRegister_XML_Value));
                    break;
                // Only the two single-register formats; choosing either leads to code 23 or 24 in
                // GetGpcNumber.
                case "Analog Outputs$Force Single Register":
                    formatTypelist.Add(new ComboBoxRange(SignedSingleRegister));
                    formatTypelist.Add(new ComboBoxRange(UnsignedSingleRegister, UnsignedSingleRegister_XML_Value));
                    break;
                // Offers 32-bit and float formats only, leading to codes 25 to 30 in GetGpcNumber.
                case "Analog Outputs$Force Multiple Register":
                    formatTypelist.Add(new ComboBoxRange(Float));
                    formatTypelist.Add(new ComboBoxRange(Float2Registers_lsw_msw, Float2Registers_lsw_msw_XML_Value));
                    formatTypelist.Add(new ComboBoxRange(Signed32Bit_lsw_msw));
                    formatTypelist.Add(new ComboBoxRange(Signed32Bit_msw_lsw));
                    formatTypelist.Add(new ComboBoxRange(Unsigned32Bit_lsw_msw, Unsigned32Bit_lsw_msw_XML_Value));
                    formatTypelist.Add(new ComboBoxRange(Unsigned3Bit_msw_lsw, Unsigned3Bit_msw_lsw_XML_Value));
                    break;
            }
            // Empty when the object type and function pair matched no case.
            return formatTypelist;
        }

        /*
         *  Get the autoMap RowDataType according to the corresponding BasicType
         */
        internal static ArrayList GetAutoMapRowDataTypeList(BasicTypes basicType)
        {
            // Returns the auto-map constants for one basic type, grouped the same way GetBasicType
            // groups the object types their abbreviations expand to.
            ArrayList rowDataTypelist = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.SI_ReadCoilStatus));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.SI_ReadDiscreteInputs));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.DI_ReadCoilStatus));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.DI_ReadDiscreteInputs));
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.SC_ForceSingleCoil));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.DC_ForceMultipleCoils));
                    break;

                // Pulse-counter strings are listed here along with analog inputs because
                // GetBasicType maps Pulse Counters to ANALOG_INPUT as well.
                case BasicTypes.ANALOG_INPUT:
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_Double));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_Float));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_Float_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_Signed32_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_Signed32_msw_lsw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_SignedSingleRegister));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_Unsigned32_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_Unsigned32_msw_lsw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadHoldRegister_UnsignedSingleRegister));                    
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_Double));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_Float));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_Float_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_Signed32_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_Signed32_msw_lsw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_SignedSingleRegister));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_Unsigned32_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_Unsigned32_msw_lsw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AI_ReadInputRegister_UnsignedSingleRegister));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.PC_ReadHoldRegister_Signed32_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.PC_ReadHoldRegister_Signed32_msw_lsw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.PC_ReadHoldRegister_SignedSingleRegister));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.PC_ReadHoldRegister_Unsigned32_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.PC_ReadHoldRegister_Unsigned32_msw_lsw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.PC_ReadHoldRegister_UnsignedSingleRegister));
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AO_ForceSingleRegister_SignedSingleRegister));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AO_ForceSingleRegister_UnsignedSingleRegister));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AO_ForceMultipleRegister_Signed32_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AO_ForceMultipleRegister_Signed32_msw_lsw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AO_ForceMultipleRegister_Unsigned32_lsw_msw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AO_ForceMultipleRegister_Unsigned32_msw_lsw));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AO_ForceMultipleRegister_Float));
                    rowDataTypelist.Add(new ComboBoxRange(ModbusRTUSlaveRowDataType.AO_ForceMultipleRegister_Float_lsw_msw));
                    break;
            }
            return rowDataTypelist;
        }

        /*
         *  Get the autoMapTypes list according to the autoMap type
         */
        internal static ArrayList GetAutoMapTypesList(string autoMapType)
        {
            // Each comma-separated token is trimmed and, if it is one of the seven abbreviations,
            // replaced by the full object-type label. Example: "AI, Read Holding Register, Float"
            // gives ["Analog Inputs", "Read Holding Register", "Float"].
            string mapType=String.Empty;
            ArrayList autoMapTypeset = new ArrayList();
            // A null autoMapType throws here. A string with no comma gives a one-element list.
            string[] autoMapValues = autoMapType.Split(new char[] { ',' });
            
            foreach (string mtype in autoMapValues)
            {
                mapType = mtype.Trim();
                // The switch runs on every token, not only the first, so any token equal to an
                // abbreviation is replaced; tokens with no match are added unchanged apart from
                // trimming.
                switch (mapType)
                {
                    case "SI":
                        mapType = ModbusRTUSlaveRowDataType.SingleIndications;
                        break;
                    case "DI":
                        mapType = ModbusRTUSlaveRowDataType.DoubleIndications;
                        break;
                    case "SC":
                        mapType = ModbusRTUSlaveRowDataType.SingleCommands;
                        break;
                    case "DC":
                        mapType = ModbusRTUSlaveRowDataType.DoubleCommands;
                        break;
                    case "AI":
                        mapType = ModbusRTUSlaveRowDataType.AnalogInputs;
                        break;
                    case "AO":
                        mapType = ModbusRTUSlaveRowDataType.AnalogOutputs;
                        break;
                    case "PC":
                        mapType = ModbusRTUSlaveRowDataType.PulseCounters;
                        break;
                }
                // Format tokens keep auto-map spellings such as "Signed 32 (lsw-msw)", which
                // GetGpcNumber does not accept until they are translated to its spellings.
                autoMapTypeset.Add(mapType);
            }
            return autoMapTypeset;
        }

        /*
         *  Get the Multiply Factor according to the corresponding objecttype and format 
         */
        internal static int GetMultiplyFactor(string oTType, string format)
        {
            //by default factor is 1 for analog types 
            int multiplyFactor = 1;
            // Branch order decides the result: Single types are checked first and give 1 whatever
            // the format, so a Single Indication with format "Double" still returns 1.
            if (oTType == ModbusRTUSlaveRowDataType.SingleIndications ||
                oTType == ModbusRTUSlaveRowDataType.SingleCommands)
            {
                multiplyFactor = 1;
            }
            else if (oTType == ModbusRTUSlaveRowDataType.DoubleIndications ||
                    oTType == ModbusRTUSlaveRowDataType.DoubleCommands ||
                    format == ModbusRTUSlaveRowDataType.Float ||
                    format == ModbusRTUSlaveRowDataType.Float2Registers_lsw_msw_XML_Value ||
                    format == ModbusRTUSlaveRowDataType.Signed32Bit_lsw_msw ||
                    format == ModbusRTUSlaveRowDataType.Signed32Bit_msw_lsw||
                     format == ModbusRTUSlaveRowDataType.Unsigned32Bit_lsw_msw_XML_Value ||
                    format == ModbusRTUSlaveRowDataType.Unsigned3Bit_msw_lsw_XML_Value ||
                    format == ModbusRTUSlaveRowDataType.Float2Registers_lsw_msw ||
                    format == ModbusRTUSlaveRowDataType.Unsigned32Bit_lsw_msw ||
                    format == ModbusRTUSlaveRowDataType.Unsigned3Bit_msw_lsw ||
                    format == ModbusRTUSlaveRowDataType.Float2Registers_lsw_msw ||
                    format == "Signed 32 (msw-lsw)" ||
                    format == "Signed 32 (lsw-msw)" ||
                    format == "Unsigned 32 (msw-lsw)" ||
                    format == "Unsigned 32 (lsw-msw)")
            {
                multiplyFactor = 2;
            }
            else if (format == ModbusRTUSlaveRowDataType.Double)
            {
                multiplyFactor = 4;
            }
            // Single-register formats, empty formats and unrecognised formats fall through with
            // the default of 1.
            return multiplyFactor;           
        }

        internal static Boolean whetherTocheckAddressOverLap(string changingType, string comparingType)
        {
            // Splits both comma-separated strings into trimmed tokens and returns true when the
            // two describe types that should be checked against each other. A null argument leaves
            // its token list empty.
            Boolean rst = false;
            String value = String.Empty;
            ArrayList list1 = new ArrayList();
            ArrayList list2 = new ArrayList();
            string[] values=null;
            if (changingType != null)
            {
            values = changingType.Split(new char[] { ',' });
            foreach (string objects in values)
            {
                value = objects.Trim();
                list1.Add(value);
            }
            }
            if (comparingType != null)
            {
            values = comparingType.Split(new char[] { ',' });
            foreach (string objects in values)
            {
                value = objects.Trim();
                list2.Add(value);
            }
            }
            // Two-token case, used by digital auto-map strings such as "SI, Read Coil Status":
            // only identical pairs and a few digital pairings count as related.
            if (list1.Count == 2 && list1.Count == list2.Count)
            {
                // Identical type and function, for example "SI, Read Coil Status" against itself,
                // gives true.
                if (Convert.ToString(list1[0]).Equals(Convert.ToString(list2[0])) && Convert.ToString(list1[1]).Equals(Convert.ToString(list2[1])))
                {
                    rst = true;
                }
                else if (((Convert.ToString(list1[0]).Equals("SI") && Convert.ToString(list2[0]).Equals("DI")) || (Convert.ToString(list1[0]).Equals("DI") && Convert.ToString(list2[0]).Equals("SI"))) && Convert.ToString(list1[1]).Equals(Convert.ToString(list2[1])))
                {
                    rst = true;
                }
                else
                    if (Convert.ToString(list1[0]).Equals("SC") && Convert.ToString(list2[0]).Equals("DC") && Convert.ToString(list1[1]).Equals(ForceSingleCoil) && Convert.ToString(list2[1]).Equals(ForceMultipleCoils))
                    {
                        rst = true;
                    }
            }
            else if (list1.Count == list2.Count)
            {
                if (Convert.ToString(list1[1]).Equals(Convert.ToString(list2[1])))
                {
                    rst = true;
                }
            }
            // Different token counts, such as a two-token digital string against a three-token
            // analog one, reach neither branch and return false.
            return rst;
        }

    }
}
