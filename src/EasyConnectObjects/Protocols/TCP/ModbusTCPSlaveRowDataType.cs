/*
 * Holds the fixed text values used to configure Modbus TCP slave rows, and the rules that link a
 * row's three parts: an object type, a Modbus function and, for analog types, a value format.
 * GetBasicType maps an object type to a basic type, and GetRowDataTypeList goes the other way.
 * GetFunctionTypeList lists the functions for a chosen type, and GetFormatList lists the formats
 * for a chosen type and function. GetGpcNumber turns a finished selection into a numeric code and
 * throws for any combination it does not list. The auto-map strings pack type, function and format
 * into one comma-separated text, which GetAutoMapTypesList and whetherTocheckAddressOverLap split
 * apart; all members are static and share no state.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using EasyConnect.GlobalData;
using log4net;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// Only static members and constants. Callers compare and switch on these exact strings, so
    /// changing a constant's text also changes which switch cases match. The literal keys in
    /// GetGpcNumber and GetFormatList repeat this text rather than referencing the constants.
    /// </summary>
    internal class ModbusTCPSlaveRowDataType
    {
        /// <summary>
        /// Object type names. GetBasicType, GetFunctionTypeList and GetAutoMapTypesList switch on
        /// these values, and GetGpcNumber uses them as the first part of its keys.
        /// </summary>
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string PulseCounters = "Pulse Counters";
        internal const string SingleCommands = "Single Commands";
        internal const string DoubleCommands = "Double Commands";
        internal const string AnalogOutputs = "Analog Outputs";
        /// <summary>
        /// Function names. GetFunctionTypeList offers them per object type, and they form the
        /// second part of the keys in GetGpcNumber and GetFormatList.
        /// </summary>
        internal const string ReadCoilStatus = "Read Coil Status";
        internal const string ReadDiscreteInputs = "Read Discrete Inputs";
        internal const string ReadHoldingRegister = "Read Holding Register";
        internal const string ReadInputRegister = "Read Input Register";
        internal const string ForceSingleCoil = "Force Single Coil";
        internal const string ForceMultipleCoils = "Force Multiple Coils";
        internal const string ForceSingleRegister = "Force Single Register";
        internal const string ForceMultipleRegister = "Force Multiple Register";
        /// <summary>
        /// Format display names. For the unsigned and two-register float formats, GetFormatList
        /// pairs each display name with a matching _XML_Value string, and the keys in GetGpcNumber
        /// use those _XML_Value spellings.
        /// </summary>
        internal const string Double = "Double";
		internal const string Float = "Float";
        internal const string Float2Registers_lsw_msw = "Float (lsw-msw)";
        /// <summary>
        /// Differs from the display text "Float (lsw-msw)". GetGpcNumber only matches this
        /// spelling, so passing the display text there falls through to its exception.
        /// </summary>
        internal const string Float2Registers_lsw_msw_XML_Value = "Float 2-Registers(lsw-msw)";
        internal const string Signed32Bit_lsw_msw = "Signed 32 bit(lsw-msw)";
        internal const string Signed32Bit_msw_lsw = "Signed 32 bit(msw-lsw)";
        internal const string SignedSingleRegister = "Signed Single Register";
        internal const string Unsigned32Bit_lsw_msw = "Unsigned 32 bit(lsw-msw)";
        internal const string Unsigned3Bit_msw_lsw = "Unsigned 32 bit(msw-lsw)";
        internal const string UnsignedSingleRegister = "Unsigned Single Register";
        //To support Importing from Edit Campaign Excel
        internal const string Unsigned32Bit_lsw_msw_XML_Value = "UnSigned 32 bit(lsw-msw)";
        internal const string Unsigned3Bit_msw_lsw_XML_Value = "UnSigned 32 bit(msw-lsw)";
        internal const string UnsignedSingleRegister_XML_Value = "UnSigned Single Register";


        //Auto Map Types
        internal const string SI_ReadCoilStatus = "SI, Read Coil Status";
        /// <summary>
        /// Auto-map entries join an abbreviated type, a function and, for analog types, a format
        /// with ", ". GetAutoMapTypesList splits them on the commas and expands the abbreviation.
        /// </summary>
        internal const string SI_ReadDiscreteInputs = "SI, Read Discrete Inputs";
        internal const string DI_ReadCoilStatus = "DI, Read Coil Status";
        internal const string DI_ReadDiscreteInputs = "DI, Read Discrete Inputs";
        internal const string SC_ForceSingleCoil = "SC, Force Single Coil";
        internal const string DC_ForceMultipleCoils = "DC, Force Multiple Coils";
        /// <summary>
        /// In the analog entries the 32-bit formats read "Signed 32 (msw-lsw)" rather than "Signed
        /// 32 bit(msw-lsw)". GetMultiplyFactor lists these shorter spellings separately so that
        /// both forms give a factor of 2.
        /// </summary>
        internal const string AI_ReadHoldRegister_Signed32_msw_lsw = "AI, Read Holding Register, Signed 32 (msw-lsw)";
        internal const string AI_ReadHoldRegister_Signed32_lsw_msw = "AI, Read Holding Register, Signed 32 (lsw-msw)";
        internal const string AI_ReadHoldRegister_Unsigned32_msw_lsw = "AI, Read Holding Register, Unsigned 32 (msw-lsw)";
        internal const string AI_ReadHoldRegister_Unsigned32_lsw_msw = "AI, Read Holding Register, Unsigned 32 (lsw-msw)";
        internal const string AI_ReadHoldRegister_SignedSingleRegister = "AI, Read Holding Register, Signed Single Register";
        internal const string AI_ReadHoldRegister_UnsignedSingleRegister = "AI, Read Holding Register, Unsigned Single Register";
        internal const string AI_ReadHoldRegister_Float = "AI, Read Holding Register, Float";
        internal const string AI_ReadHoldRegister_Float_lsw_msw = "AI, Read Holding Register, Float (lsw-msw)";
        internal const string AI_ReadHoldRegister_Double = "AI, Read Holding Register, Double";
        internal const string AI_ReadInputRegister_Signed32_msw_lsw = "AI, Read Input Register, Signed 32 (msw-lsw)";
        internal const string AI_ReadInputRegister_Signed32_lsw_msw = "AI, Read Input Register, Signed 32 (lsw-msw)";
        internal const string AI_ReadInputRegister_Unsigned32_msw_lsw = "AI, Read Input Register, Unsigned 32 (msw-lsw)";
        internal const string AI_ReadInputRegister_Unsigned32_lsw_msw = "AI, Read Input Register, Unsigned 32 (lsw-msw)";
        internal const string AI_ReadInputRegister_SignedSingleRegister = "AI, Read Input Register, Signed Single Register";
        internal const string AI_ReadInputRegister_UnsignedSingleRegister = "AI, Read Input Register, Unsigned Single Register";
        internal const string AI_ReadInputRegister_Float = "AI, Read Input Register, Float";
        internal const string AI_ReadInputRegister_Float_lsw_msw = "AI, Read Input Register, Float (lsw-msw)";
        internal const string AI_ReadInputRegister_Double = "AI, Read Input Register, Double";
        internal const string PC_ReadHoldRegister_Signed32_lsw_msw = "PC, Read Holding Register, Signed 32 (lsw-msw)";
        internal const string PC_ReadHoldRegister_Signed32_msw_lsw = "PC, Read Holding Register, Signed 32 (msw-lsw)";
        internal const string PC_ReadHoldRegister_SignedSingleRegister = "PC, Read Holding Register, Signed Single Register";
        internal const string PC_ReadHoldRegister_Unsigned32_lsw_msw = "PC, Read Holding Register, Unsigned 32 (lsw-msw)";
        internal const string PC_ReadHoldRegister_Unsigned32_msw_lsw = "PC, Read Holding Register, Unsigned 32 (msw-lsw)";
        internal const string PC_ReadHoldRegister_UnsignedSingleRegister = "PC, Read Holding Register, Unsigned Single Register";
        internal const string AO_ForceSingleRegister_SignedSingleRegister = "AO, Force Single Register, Signed Single Register";
        internal const string AO_ForceSingleRegister_UnsignedSingleRegister = "AO, Force Single Register, Unsigned Single Register";
        internal const string AO_ForceMultipleRegister_Signed32_lsw_msw = "AO, Force Multiple Register, Signed 32 (lsw-msw)";
        internal const string AO_ForceMultipleRegister_Signed32_msw_lsw = "AO, Force Multiple Register, Signed 32 (msw-lsw)";
        internal const string AO_ForceMultipleRegister_Unsigned32_lsw_msw = "AO, Force Multiple Register, Unsigned 32 (lsw-msw)";
        internal const string AO_ForceMultipleRegister_Unsigned32_msw_lsw = "AO, Force Multiple Register, Unsigned 32 (msw-lsw)";
        internal const string AO_ForceMultipleRegister_Float = "AO, Force Multiple Register, Float";
        internal const string AO_ForceMultipleRegister_Float_lsw_msw = "AO, Force Multiple Register, Float (lsw-msw)";

		/// <summary>
		/// Joins the parts with "$" into a single key and looks it up in a fixed table, returning
		/// the number as a string. For example, ("Analog Inputs", "Read Holding Register", "Float")
		/// becomes "Analog Inputs$Read Holding Register$Float", which gives 11, so the method
		/// returns "11". Matching is exact and case-sensitive.
		/// </summary>
		internal static string GetGpcNumber(string objectType, string function, string format)
	     {
		// Keeps its -1 start only in theory, because the default case throws before the return is
		// reached.
		int retVal = -1;		
				string inputString = string.Empty;
				// An empty format produces a two-part key, which only the indication and command
				// cases match. Analog types called with an empty format therefore reach the
				// default and throw. A null format throws a NullReferenceException on CompareTo.
				if (format.CompareTo(string.Empty) == 0) // not DUAL Function
                 inputString = objectType + "$" + function;
				else
                 inputString = objectType + "$" + function + "$" + format; // if DUAL Function then datatype is Horizontal

				
					// The unsigned and two-register float keys use the _XML_Value spellings, such
					// as "UnSigned Single Register". The display spelling "Unsigned Single
					// Register" therefore matches no case.
					switch (inputString)
					{
						// Digital types have no format part: "Single Indications$Read Coil Status"
						// gives 1.
						case "Single Indications$Read Coil Status":
							retVal = 1;
							break;
						case "Single Indications$Read Discrete Inputs":
							retVal = 2;
							break;
						case "Double Indications$Read Coil Status":
							retVal = 3;
							break;
						case "Double Indications$Read Discrete Inputs":
							retVal = 4;
							break;
						// Analog input keys need all three parts. This one gives 5, while the same
						// type and function with "Signed 32 bit(msw-lsw)" gives 7.
						case "Analog Inputs$Read Holding Register$Signed Single Register":
							retVal = 5;
							break;
						case "Analog Inputs$Read Holding Register$UnSigned Single Register":
							retVal = 6;
							break;
						case "Analog Inputs$Read Holding Register$Signed 32 bit(msw-lsw)":
							retVal = 7;
							break;
						case "Analog Inputs$Read Holding Register$Signed 32 bit(lsw-msw)":
							retVal = 8;
							break;
						case "Analog Inputs$Read Holding Register$UnSigned 32 bit(msw-lsw)":
							retVal = 9;
							break;
						case "Analog Inputs$Read Holding Register$UnSigned 32 bit(lsw-msw)":
							retVal = 10;
							break;
						case "Analog Inputs$Read Holding Register$Float":
							retVal = 11;
							break;
						case "Analog Inputs$Read Holding Register$Float 2-Registers(lsw-msw)":
							retVal = 12;
							break;
						case "Analog Inputs$Read Holding Register$Double":
							retVal = 13;
							break;
						// Numbers are tied to exact keys and do not run in the order of the
						// constants. For example, Read Input Register with UnSigned Single
						// Register gives 14, but with Signed Single Register it gives 47.
						case "Analog Inputs$Read Input Register$UnSigned Single Register":
							retVal = 14;
							break;
						case "Pulse Counters$Read Holding Register$Signed Single Register":    
							retVal = 15;
							break;
						case "Pulse Counters$Read Holding Register$UnSigned Single Register":  
							retVal = 16;
							break;
						case "Pulse Counters$Read Holding Register$Signed 32 bit(msw-lsw)":  
							retVal = 17;
							break;
						case "Pulse Counters$Read Holding Register$Signed 32 bit(lsw-msw)":  
							retVal = 18;
							break;
						case "Pulse Counters$Read Holding Register$UnSigned 32 bit(msw-lsw)":    
							retVal = 19;
							break;
						case "Pulse Counters$Read Holding Register$UnSigned 32 bit(lsw-msw)":   
							retVal = 20;
							break;
						case "Single Commands$Force Single Coil":
							retVal = 21;
							break;
						case "Double Commands$Force Multiple Coils":
							retVal = 22;
							break;
						case "Analog Outputs$Force Single Register$Signed Single Register":    
							retVal = 23;
							break;
						case "Analog Outputs$Force Single Register$UnSigned Single Register": 
							retVal = 24;
							break;
						case "Analog Outputs$Force Multiple Register$Signed 32 bit(msw-lsw)":  
							retVal = 25;
							break;
						case "Analog Outputs$Force Multiple Register$Signed 32 bit(lsw-msw)":   
							retVal = 26;
							break;
						case "Analog Outputs$Force Multiple Register$UnSigned 32 bit(msw-lsw)":
							retVal = 27;
							break;
						case "Analog Outputs$Force Multiple Register$UnSigned 32 bit(lsw-msw)": 
							retVal = 28;
							break;
						case "Analog Outputs$Force Multiple Register$Float": 
							retVal = 29;
							break;
						case "Analog Outputs$Force Multiple Register$Float 2-Registers(lsw-msw)": 
							retVal = 30;
							break;
						// Force Single Register is also accepted here with 32-bit and float
						// formats, giving 31 to 36, even though GetFormatList offers only the
						// single-register formats for that function.
						case "Analog Outputs$Force Single Register$Signed 32 bit(msw-lsw)":  
							retVal = 31;
							break;
						case "Analog Outputs$Force Single Register$Signed 32 bit(lsw-msw)":   
							retVal = 32;
							break;
						case "Analog Outputs$Force Single Register$UnSigned 32 bit(msw-lsw)":
							retVal = 33;
							break;
						case "Analog Outputs$Force Single Register$UnSigned 32 bit(lsw-msw)": 
							retVal = 34;
							break;
						case "Analog Outputs$Force Single Register$Float": 
							retVal = 35;
							break;
						case "Analog Outputs$Force Single Register$Float 2-Registers(lsw-msw)": 
							retVal = 36;
							break;
						case "Analog Outputs$Force Multiple Register$Signed Single Register":    
							retVal = 37;
							break;
						case "Analog Outputs$Force Multiple Register$UnSigned Single Register": 
							retVal = 38;
							break;
						// The remaining Read Input Register formats give 39, 40 and 47 to 52.
						case "Analog Inputs$Read Input Register$Float":
							retVal = 39;
							break;
						case "Analog Inputs$Read Input Register$Float 2-Registers(lsw-msw)":
							retVal = 40;
							break;
						case "Analog Inputs$Read Input Register$Signed Single Register":
							retVal = 47;
							break;
						case "Analog Inputs$Read Input Register$Signed 32 bit(msw-lsw)":
							retVal = 48;
							break;
						case "Analog Inputs$Read Input Register$Signed 32 bit(lsw-msw)":
							retVal = 49;
							break;
						case "Analog Inputs$Read Input Register$UnSigned 32 bit(msw-lsw)":
							retVal = 50;
							break;
						case "Analog Inputs$Read Input Register$UnSigned 32 bit(lsw-msw)":
							retVal = 51;
							break;
						case "Analog Inputs$Read Input Register$Double":
							retVal = 52;
							break;
                // Any other key throws. The message quotes the type, function and format as
                // received and names the protocol through ProtocolList.
                default:
							throw new System.Exception(Resource.configured + " '" + objectType + "' - '"+function+"' - '"+format+"' " + Resource.valuein + " " + ProtocolList.getProtocolName("Modbus_TCP_Slave") + " " + Resource.isnotdefined);
                }
            // Converted from the int, so callers receive text such as "22" for "Double
            // Commands$Force Multiple Coils".
            return retVal.ToString();
	}
        /// <summary>
        /// Reduces the seven object types to four basic types: indications are digital inputs,
        /// analog inputs and pulse counters are analog inputs, commands are digital outputs, and
        /// analog outputs stay analog outputs. Any other text, including a function name or an
        /// auto-map string, throws.
        /// </summary>
        internal static GlobalData.BasicTypes GetBasicType(string rowDataType)
        {
            switch (rowDataType)
            {
                case SingleIndications:
                case DoubleIndications:
                    return (GlobalData.BasicTypes.DIGITAL_INPUT);
                case AnalogInputs:
                case PulseCounters:
                    return (GlobalData.BasicTypes.ANALOG_INPUT);
                case SingleCommands:
                case DoubleCommands:
                    return (GlobalData.BasicTypes.DIGITAL_OUTPUT);
                case AnalogOutputs:
                    return (GlobalData.BasicTypes.ANALOG_OUTPUT);
                default:
                    throw new System.Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("Modbus_TCP_Slave"));
            }
        }

        /// <summary>
        /// Inverse of GetBasicType. It lists the object types that map to the given basic type,
        /// each wrapped in a ComboBoxRange. A basic type with no case here returns an empty list
        /// rather than throwing.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(GlobalData.BasicTypes basicType)
        {
            ArrayList retVal = new ArrayList();
            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:

                    retVal.Add(new GlobalData.ComboBoxRange(SingleCommands));
                    retVal.Add(new GlobalData.ComboBoxRange(DoubleCommands));
                    break;
                case GlobalData.BasicTypes.ANALOG_INPUT:

                    retVal.Add(new GlobalData.ComboBoxRange(AnalogInputs));
                    retVal.Add(new GlobalData.ComboBoxRange(PulseCounters));
                    break;
                case GlobalData.BasicTypes.DIGITAL_INPUT:

                    retVal.Add(new GlobalData.ComboBoxRange(SingleIndications));
                    retVal.Add(new GlobalData.ComboBoxRange(DoubleIndications));
                    break;
                case GlobalData.BasicTypes.ANALOG_OUTPUT:

                    retVal.Add(new GlobalData.ComboBoxRange(AnalogOutputs));
                    break;

            }
            return retVal;
        }

        /// <summary>
        /// Offers only the output object types, the two command types and Analog Outputs, in that
        /// order, whatever the basic type.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            ArrayList retVal = new ArrayList();
            retVal.Add(new GlobalData.ComboBoxRange(ModbusTCPSlaveRowDataType.SingleCommands));
            retVal.Add(new GlobalData.ComboBoxRange(ModbusTCPSlaveRowDataType.DoubleCommands));
            retVal.Add(new GlobalData.ComboBoxRange(ModbusTCPSlaveRowDataType.AnalogOutputs));
            return retVal;
        }
        /// <summary>
        /// Returns the functions valid for an object type. Pulse Counters gets Read Holding
        /// Register only, while Analog Inputs also gets Read Input Register. An unknown or null
        /// type returns an empty list.
        /// </summary>
        internal static ArrayList GetFunctionTypeList(string objectType)
        {
            ArrayList retVal = new ArrayList();
            switch (objectType)
            {
                case SingleIndications:
                case DoubleIndications:
                    retVal.Add(new GlobalData.ComboBoxRange(ReadCoilStatus));
                    retVal.Add(new GlobalData.ComboBoxRange(ReadDiscreteInputs));
                    break;
                case AnalogInputs:
                    retVal.Add(new GlobalData.ComboBoxRange(ReadHoldingRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(ReadInputRegister));
                    break;
                case PulseCounters:
                    retVal.Add(new GlobalData.ComboBoxRange(ReadHoldingRegister));
                    break;
                case SingleCommands:
                    retVal.Add(new GlobalData.ComboBoxRange(ForceSingleCoil));
                    break;
                case DoubleCommands:
                    retVal.Add(new GlobalData.ComboBoxRange(ForceMultipleCoils));
                    break;
                case AnalogOutputs:
                    retVal.Add(new GlobalData.ComboBoxRange(ForceSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(ForceMultipleRegister));
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Offers formats only for analog type and function pairs. Indications and commands, as
        /// well as unknown pairs, get an empty list, which fits their two-part keys in
        /// GetGpcNumber.
        /// </summary>
        internal static ArrayList GetFormatList(string objectType, string functionType)
        {
            ArrayList retVal = new ArrayList();
            string inputStr = string.Empty;

            // A null objectType or functionType joins as an empty string, so the key matches no
            // case and the list is empty.
            inputStr = objectType + "$" + functionType;
            switch (inputStr)
            {
                case "Analog Inputs$Read Holding Register":
                case "Analog Inputs$Read Input Register":                
                    retVal.Add(new GlobalData.ComboBoxRange(Double));
                    retVal.Add(new GlobalData.ComboBoxRange(Float));
                    // The two-argument ComboBoxRange pairs the display text with the _XML_Value
                    // spelling that GetGpcNumber expects. The one-argument entries, such as Double
                    // and Float, use the same text for both.
                    retVal.Add(new GlobalData.ComboBoxRange(Float2Registers_lsw_msw, Float2Registers_lsw_msw_XML_Value));
                    retVal.Add(new GlobalData.ComboBoxRange(Signed32Bit_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(Signed32Bit_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(Unsigned32Bit_lsw_msw, Unsigned32Bit_lsw_msw_XML_Value));
                    retVal.Add(new GlobalData.ComboBoxRange(Unsigned3Bit_msw_lsw, Unsigned3Bit_msw_lsw_XML_Value));
                    retVal.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister, UnsignedSingleRegister_XML_Value));
                    break;
                // Pulse Counters get the integer formats only, with no Float or Double.
                case "Pulse Counters$Read Holding Register":
                    //Formats supported for Pulse Counters datatype
                    retVal.Add(new GlobalData.ComboBoxRange(Signed32Bit_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(Signed32Bit_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(Unsigned32Bit_lsw_msw, Unsigned32Bit_lsw_msw_XML_Value));
                    retVal.Add(new GlobalData.ComboBoxRange(Unsigned3Bit_msw_lsw, Unsigned3Bit_msw_lsw_XML_Value));
                    retVal.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister, UnsignedSingleRegister_XML_Value));
                    break;
                // Force Single Register is limited to the two single-register formats.
                case "Analog Outputs$Force Single Register":
                    retVal.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister, UnsignedSingleRegister_XML_Value));
                    break;
                // Force Multiple Register offers the float and 32-bit formats but not Double or
                // the single-register formats.
                case "Analog Outputs$Force Multiple Register":
                    retVal.Add(new GlobalData.ComboBoxRange(Float));
                    retVal.Add(new GlobalData.ComboBoxRange(Float2Registers_lsw_msw, Float2Registers_lsw_msw_XML_Value));
                    retVal.Add(new GlobalData.ComboBoxRange(Signed32Bit_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(Signed32Bit_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(Unsigned32Bit_lsw_msw, Unsigned32Bit_lsw_msw_XML_Value));
                    retVal.Add(new GlobalData.ComboBoxRange(Unsigned3Bit_msw_lsw, Unsigned3Bit_msw_lsw_XML_Value));
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns combined auto-map strings for a basic type, grouped by object type and then by
        /// function. Analog inputs include the pulse counter entries, matching GetBasicType. A
        /// basic type with no case gives an empty list.
        /// </summary>
        internal static ArrayList GetAutoMapRowDataTypeList(GlobalData.BasicTypes basicType)
        {
            ArrayList retVal = new ArrayList();
            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_INPUT:
                    retVal.Add(new GlobalData.ComboBoxRange(SI_ReadCoilStatus));
                    retVal.Add(new GlobalData.ComboBoxRange(SI_ReadDiscreteInputs));
                    retVal.Add(new GlobalData.ComboBoxRange(DI_ReadCoilStatus));
                    retVal.Add(new GlobalData.ComboBoxRange(DI_ReadDiscreteInputs));
                    break;
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                    retVal.Add(new GlobalData.ComboBoxRange(SC_ForceSingleCoil));
                    retVal.Add(new GlobalData.ComboBoxRange(DC_ForceMultipleCoils));
                    break;
                case GlobalData.BasicTypes.ANALOG_INPUT:
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_Double));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_Float));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_Float_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_Signed32_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_Signed32_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_SignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_Unsigned32_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_Unsigned32_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadHoldRegister_UnsignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_Double));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_Float));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_Float_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_Signed32_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_Signed32_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_SignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_Unsigned32_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_Unsigned32_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(AI_ReadInputRegister_UnsignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(PC_ReadHoldRegister_Signed32_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(PC_ReadHoldRegister_Signed32_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(PC_ReadHoldRegister_SignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(PC_ReadHoldRegister_Unsigned32_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(PC_ReadHoldRegister_Unsigned32_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(PC_ReadHoldRegister_UnsignedSingleRegister));
                    break;
                case GlobalData.BasicTypes.ANALOG_OUTPUT:
                    retVal.Add(new GlobalData.ComboBoxRange(AO_ForceSingleRegister_SignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(AO_ForceSingleRegister_UnsignedSingleRegister));
                    retVal.Add(new GlobalData.ComboBoxRange(AO_ForceMultipleRegister_Signed32_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(AO_ForceMultipleRegister_Signed32_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(AO_ForceMultipleRegister_Unsigned32_lsw_msw));
                    retVal.Add(new GlobalData.ComboBoxRange(AO_ForceMultipleRegister_Unsigned32_msw_lsw));
                    retVal.Add(new GlobalData.ComboBoxRange(AO_ForceMultipleRegister_Float));
                    retVal.Add(new GlobalData.ComboBoxRange(AO_ForceMultipleRegister_Float_lsw_msw));
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Splits a comma-separated auto-map string, trims each part and expands a two-letter type
        /// abbreviation to its full object type name. Parts that are not abbreviations pass through
        /// trimmed. For example, "AI, Read Holding Register, Float" becomes ["Analog Inputs", "Read
        /// Holding Register", "Float"].
        /// </summary>
        internal static ArrayList GetAutoMapTypesList(string autoMapType)
        {
            string autoMapTypeString = string.Empty;
            ArrayList autoMapTypesList = new ArrayList();
            string[] tempArray = null;
            // A null argument throws a NullReferenceException here. An empty string splits into
            // one empty part, so the result holds a single empty string.
            tempArray = autoMapType.Split(',');
            foreach (string eachString in tempArray)
            {
                // Trimming removes the space after each comma, so " Read Coil Status" matches the
                // function constant exactly.
                autoMapTypeString = eachString.Trim();
                switch (autoMapTypeString)
                {
                    case "SI":
                        autoMapTypeString = SingleIndications;
                        break;
                    case "DI":
                        autoMapTypeString = DoubleIndications;
                        break;
                    case "SC":
                        autoMapTypeString = SingleCommands;
                        break;
                    case "DC":
                        autoMapTypeString = DoubleCommands;
                        break;
                    case "AI":
                        autoMapTypeString = AnalogInputs;
                        break;
                    case "AO":
                        autoMapTypeString = AnalogOutputs;
                        break;
                    case "PC":
                        autoMapTypeString = PulseCounters;
                        break;
                    default:
                        break;
                }
                // Every part is added, whether or not a case matched, so the list keeps the order
                // and the count of the input's parts.
                autoMapTypesList.Add(autoMapTypeString);
            }
            return autoMapTypesList;
        }

        /// <summary>
        /// Returns 1, 2 or 4 for an object type and format. The checks run in order: single
        /// indications and commands give 1 whatever the format, double types and the 32-bit and
        /// two-register float formats give 2, and Double gives 4. Anything else, including a null
        /// or empty format, gives 1.
        /// </summary>
        internal static int GetMultiplyFactor(string oTType, string format)
        {
            int multiplyFactor = 1;
            // Checked first, so "Single Commands" with "Float" still gives 1.
            if (oTType == ModbusTCPSlaveRowDataType.SingleIndications ||
                oTType == ModbusTCPSlaveRowDataType.SingleCommands)
            {
                multiplyFactor = 1;
            }
            else if (oTType == ModbusTCPSlaveRowDataType.DoubleIndications ||
                    oTType == ModbusTCPSlaveRowDataType.DoubleCommands ||
                    format == ModbusTCPSlaveRowDataType.Float ||
                    format == ModbusTCPSlaveRowDataType.Float2Registers_lsw_msw_XML_Value ||
                    format == ModbusTCPSlaveRowDataType.Signed32Bit_lsw_msw ||
                    format == ModbusTCPSlaveRowDataType.Signed32Bit_msw_lsw ||
                    format == ModbusTCPSlaveRowDataType.Unsigned32Bit_lsw_msw_XML_Value ||
                    format == ModbusTCPSlaveRowDataType.Unsigned3Bit_msw_lsw_XML_Value ||
                    format == ModbusTCPSlaveRowDataType.Float2Registers_lsw_msw ||
                    format == ModbusTCPSlaveRowDataType.Unsigned32Bit_lsw_msw ||
                    format == ModbusTCPSlaveRowDataType.Unsigned3Bit_msw_lsw ||
                    format == ModbusTCPSlaveRowDataType.Float2Registers_lsw_msw ||
                    format == "Signed 32 (msw-lsw)" ||
                    format == "Signed 32 (lsw-msw)" ||
                    format == "Unsigned 32 (msw-lsw)" ||
                    format == "Unsigned 32 (lsw-msw)")
            {
                // For example, "Analog Inputs" with "Float" gives 2. "Signed Single Register" and
                // "Unsigned Single Register" are not listed and give 1.
                multiplyFactor = 2;
            }
            else if (format == ModbusTCPSlaveRowDataType.Double)
            {
                // Reached only when no earlier branch matched. For example, "Analog Inputs" with
                // "Double" gives 4.
                multiplyFactor = 4;
            }

            // The string comparisons use ==, so null arguments do not throw and simply give 1.
            return multiplyFactor;
        }

        /// <summary>
        /// Splits both comma-separated strings into trimmed parts and compares them. With exactly
        /// two parts each, both parts must match. With three or more parts each, only the second
        /// part is compared. Different counts, a single part, or null inputs give false. Comparison
        /// is exact and case-sensitive.
        /// </summary>
        internal static bool whetherTocheckAddressOverLap(string changingType, string comparingType)
        {
            bool retVal = false;
            string strTemp = string.Empty;
            ArrayList arryListChanging = new ArrayList();
            ArrayList arryListComparing = new ArrayList();
            string[] retArray = null;
            // A null string leaves its list empty, so its count of 0 fails both later conditions.
            if (changingType != null)
            {
                retArray = changingType.Split(',');
                foreach (string eachString in retArray)
                {
                    strTemp = eachString.Trim();
                    arryListChanging.Add(strTemp);
                }
            }
            if (comparingType != null)
            {
                retArray = comparingType.Split(',');
                foreach (string eachString in retArray)
                {
                    strTemp = eachString.Trim();
                    arryListComparing.Add(strTemp);
                }
            }
            // First comparison is MultiValue is equal to ModbusTCPSlave's PulseCounters or Analog Inputs
            if (arryListChanging.Count == 2 && arryListChanging.Count == arryListComparing.Count)
            {
                // Two-part case: "SI, Read Coil Status" against "DI, Read Coil Status" differs in
                // the first part and returns false.
                if (Convert.ToString(arryListChanging[0]).Equals(Convert.ToString(arryListComparing[0])) &&
                    Convert.ToString(arryListChanging[1]).Equals(Convert.ToString(arryListComparing[1])))
                    retVal = true;
            }
            else if (arryListChanging.Count == arryListComparing.Count && arryListChanging.Count > 1)
            {
                // Three or more parts: "AI, Read Holding Register, Float" against "PC, Read
                // Holding Register, Double" returns true, because only "Read Holding Register" is
                // compared and the type and format parts are ignored.
                if (Convert.ToString(arryListChanging[1]).Equals(Convert.ToString(arryListComparing[1])))
                    retVal = true;
            }
            // If the above comparisons donot good then we wont got Retval = true
            return retVal;
        }
    }
}
