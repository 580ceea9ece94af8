/*
 * Holds the fixed names of Modbus TCP master row data types, which come in three kinds: object
 * types, functions and formats. It builds cascading choice lists from them: an object type narrows
 * the functions, and an object type plus a function narrows the formats. A chosen object type,
 * function and format are joined with '$' and looked up to get a numeric code string, and an
 * object type alone maps to a basic type. There is no mutable state: every method is static, reads
 * only constants and builds a new ArrayList on each call.
 */
using System;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
	internal class ModbusTCPMasterRowDataType  
	{  
		/// <summary>
		/// Object type names: GetBasicType and GetFunctionTypeList switch on these constants, but
		/// the keys in GetGpcNumber and GetFormatList repeat the same text as literals, so editing
		/// a constant without those literals stops the lookups from matching.
		/// </summary>
		internal const string SingleIndications = "Single Indications";
		internal const string DoubleIndications = "Double Indications";
		internal const string AnalogInputs = "Analog Inputs";
		internal const string PulseCounters = "Pulse Counters";

		internal const string SingleCommands = "Single Commands";
		internal const string DoubleCommands = "Double Commands";
		internal const string AnalogOutputs = "Analog Outputs";

		/// <summary>
		/// Inside this class the names String and Directory refer to these constants and hide
		/// System.String and any Directory type, so case String and case Directory below match the
		/// text, not a type.
		/// </summary>
		internal const string String = "String";
		internal const string Directory = "Directory";

		/// <summary>
		/// Function names, used as the middle segment of the '$' keys.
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
		/// Spelled with a trailing 's', unlike the display text above; the keys in GetGpcNumber and
		/// GetFormatList use this spelling, so they match only when the caller passes this value.
		/// </summary>
		internal const string ForceMultipleRegister_XML_Value = "Force Multiple Registers";

		/// <summary>
		/// Format names, used as the last segment of the three-part keys in GetGpcNumber.
		/// </summary>
		internal const string Double = "Double";
		internal const string Float = "Float";
		internal const string Float2Registers_lsw_msw = "Float (lsw-msw)";
		/// <summary>
		/// This spelling, not the '(lsw-msw)' display text, is what the Float2 keys in GetGpcNumber
		/// contain.
		/// </summary>
		internal const string Float2Registers_lsw_msw_XML_Value = "Float2-Registers(lsw-msw)";
		internal const string Signed32Bit_lsw_msw = "Signed 32 bit(lsw-msw)";
		internal const string Signed32Bit_msw_lsw = "Signed 32 bit(msw-lsw)";
		internal const string SignedSingleRegister = "Signed Single Register";
		internal const string Unsigned32Bit_lsw_msw = "Unsigned 32 bit(lsw-msw)";
		internal const string Unsigned3Bit_msw_lsw = "Unsigned 32 bit(msw-lsw)";
		/// <summary>
		/// Differs from the display text only by the space before '('. Only the Read Input Register
		/// key (code 50) uses this spelling; the Holding Register and Force keys use the unspaced
		/// one.
		/// </summary>
		internal const string Unsigned3Bit_msw_lsw_XML_Value = "Unsigned 32 bit (msw-lsw)";
		internal const string UnsignedSingleRegister = "Unsigned Single Register";
		internal const string SingleRegisterToBeMappedToSI = "Single Register to be Mapped to SI";
		internal const string SingleRegisterToBeMappedToDI = "Single Register to be Mapped to DI";
		internal const string RegisterMappedTo16SC = "Register mapped to 16 Single Commands";

		/// <summary>
		/// Builds a '$'-joined key from the three selections and returns its code as a decimal
		/// string, or throws when no case matches. format must not be null, and when format is
		/// empty function must not be null either, because CompareTo is called on them.
		/// </summary>
		internal static string GetGpcNumber(string objectType, string function, string format)
		{
			int gpcNr=-1;
			string gpcType= string.Empty;
			// An empty format gives a two-part key, or just objectType when function is also
			// empty. Example: ("Single Indications", "Read Coil Status", "") gives "Single
			// Indications$Read Coil Status", which maps to 1. ("Analog Inputs", "Read Holding
			// Register", "Float") gives a three-part key that maps to 11.
			if ( format.CompareTo(string.Empty)==0 )
			{
				if ( function.CompareTo(string.Empty) == 0)
					gpcType = objectType;
				else
					gpcType = objectType +"$"+function;
			}
				
			else
				gpcType = objectType +"$"+function +"$"+format;
			// Exact, case-sensitive string match, spaces included. The codes are not contiguous
			// (41, 42 and 52–56 have no case), so the switch cannot be replaced by an index into a
			// list.
			switch (gpcType)
			{
				case "Single Indications$Read Coil Status":
					gpcNr = 1;
					break;
				case "Single Indications$Read Discrete Inputs":
					gpcNr = 2;
					break;
				case "Double Indications$Read Coil Status":
					gpcNr = 3;
					break;
				case "Double Indications$Read Discrete Inputs":
					gpcNr = 4;
					break;
				// Keys with "Read Holding Register" as function and one of these formats give
				// codes 5–13, one per format.
				case "Analog Inputs$Read Holding Register$Signed Single Register":
					gpcNr = 5;
					break;
				case "Analog Inputs$Read Holding Register$Unsigned Single Register":
					gpcNr = 6;
					break;
				case "Analog Inputs$Read Holding Register$Signed 32 bit(msw-lsw)":
					gpcNr = 7;
					break;
				case "Analog Inputs$Read Holding Register$Signed 32 bit(lsw-msw)":
					gpcNr = 8;
					break;
				case "Analog Inputs$Read Holding Register$Unsigned 32 bit(msw-lsw)":
					gpcNr = 9;
					break;
				case "Analog Inputs$Read Holding Register$Unsigned 32 bit(lsw-msw)":
					gpcNr = 10;
					break;
				case "Analog Inputs$Read Holding Register$Float":
					gpcNr = 11;
					break;
				case "Analog Inputs$Read Holding Register$Float2-Registers(lsw-msw)":
					gpcNr = 12;
					break;
				case "Analog Inputs$Read Holding Register$Double":
					gpcNr = 13;
					break;
				case "Analog Inputs$Read Input Register$Unsigned Single Register":
					gpcNr = 14;
					break;
				case "Pulse Counters$Read Holding Register$Signed Single Register":
					gpcNr = 15;
					break;
				case "Pulse Counters$Read Holding Register$Unsigned Single Register":
					gpcNr = 16;
					break;
				case "Pulse Counters$Read Holding Register$Signed 32 bit(msw-lsw)":
					gpcNr = 17;
					break;
				case "Pulse Counters$Read Holding Register$Signed 32 bit(lsw-msw)":
					gpcNr = 18;
					break;
				case "Pulse Counters$Read Holding Register$Unsigned 32 bit(msw-lsw)":
					gpcNr = 19;
					break;
				case "Pulse Counters$Read Holding Register$Unsigned 32 bit(lsw-msw)":
					gpcNr = 20;
					break;
				case "Single Commands$Force Single Coil":
					gpcNr = 21;
					break;
				case "Double Commands$Force Multiple Coils":
					gpcNr = 22;
					break;
				case "Analog Outputs$Force Single Register$Signed Single Register":
					gpcNr = 23;
					break;
				case "Analog Outputs$Force Single Register$Unsigned Single Register":
					gpcNr = 24;
					break;
				// Force Multiple Registers keys use the XML spelling of the function, so the
				// display text "Force Multiple Register" falls through to the exception.
				case "Analog Outputs$Force Multiple Registers$Signed 32 bit(msw-lsw)":
					gpcNr = 25;
					break;
				case "Analog Outputs$Force Multiple Registers$Signed 32 bit(lsw-msw)":
					gpcNr = 26;
					break;
				case "Analog Outputs$Force Multiple Registers$Unsigned 32 bit(msw-lsw)":
					gpcNr = 27;
					break;
				case "Analog Outputs$Force Multiple Registers$Unsigned 32 bit(lsw-msw)":
					gpcNr = 28;
					break;
				case "Analog Outputs$Force Multiple Registers$Float":
					gpcNr = 29;
					break;
				case "Analog Outputs$Force Multiple Registers$Float2-Registers(lsw-msw)":
					gpcNr = 30;
					break;
				case "Analog Outputs$Force Single Register$Signed 32 bit(msw-lsw)":
					gpcNr = 31;
					break;
				case "Analog Outputs$Force Single Register$Signed 32 bit(lsw-msw)":
					gpcNr = 32;
					break;
				case "Analog Outputs$Force Single Register$Unsigned 32 bit(msw-lsw)":
					gpcNr = 33;
					break;
				case "Analog Outputs$Force Single Register$Unsigned 32 bit(lsw-msw)":
					gpcNr = 34;
					break;
				case "Analog Outputs$Force Single Register$Float":
					gpcNr = 35;
					break;
				case "Analog Outputs$Force Single Register$Float2-Registers(lsw-msw)":
					gpcNr = 36;
					break;
				case "Analog Outputs$Force Multiple Registers$Signed Single Register":
					gpcNr = 37;
					break;
				case "Analog Outputs$Force Multiple Registers$Unsigned Single Register":
					gpcNr = 38;
					break;
				case "Analog Inputs$Read Input Register$Float":
					gpcNr = 39;
					break;
				case "Analog Inputs$Read Input Register$Float2-Registers(lsw-msw)":
					gpcNr = 40;
					break;
				case "Single Indications$Read Holding Register$Single Register to be Mapped to SI":
					gpcNr = 43;
					break;
				case "Double Indications$Read Holding Register$Single Register to be Mapped to DI":
					gpcNr = 44;
					break;
				case "Single Indications$Read Input Register$Single Register to be Mapped to SI":
					gpcNr = 45;
					break;
				case "Double Indications$Read Input Register$Single Register to be Mapped to DI":
					gpcNr = 46;
					break;
				case "Analog Inputs$Read Input Register$Signed Single Register":
					gpcNr = 47;
					break;
				case "Analog Inputs$Read Input Register$Signed 32 bit(msw-lsw)":
					gpcNr = 48;
					break;
				case "Analog Inputs$Read Input Register$Signed 32 bit(lsw-msw)":
					gpcNr = 49;
					break;
				// Only this key uses the spaced "Unsigned 32 bit (msw-lsw)", matching the XML
				// value that GetFormatList attaches to this format for Read Input Register.
				case "Analog Inputs$Read Input Register$Unsigned 32 bit (msw-lsw)":
					gpcNr = 50;
					break;
				case "Analog Inputs$Read Input Register$Unsigned 32 bit(lsw-msw)":
					gpcNr = 51;
					break;
				case "Single Commands$Force Single Register$Register mapped to 16 Single Commands":
					gpcNr = 57;
					break;
				case "String$Read Holding Register":
					gpcNr = 58;
					break;
				case "String$Read Input Register":
					gpcNr = 59;
					break;
				// Refers to the Directory constant. It is reached only when function and format
				// are both empty, so that the key is the bare object type.
				case Directory:
					gpcNr = 60;
					break;
				default:
					// Any other combination throws a plain Exception. The message includes the
					// three inputs, resource texts and the protocol name looked up for
					// "Modbus_TCP_Master".
					throw new Exception(Resource.configured + " '"+objectType+"' - '"+function+"' - '"+format+"' "+Resource.valuein + " " + GlobalData.ProtocolList.getProtocolName("Modbus_TCP_Master")+" "+Resource.isnotdefined);
			}
			return gpcNr.ToString();
		}
		/// <summary>
		/// Maps an object type name to its basic type by grouping the object types: both indication
		/// types are digital inputs, and analog inputs and pulse counters are both analog inputs.
		/// Any unknown name throws rather than returning a default.
		/// </summary>
		internal static GlobalData.BasicTypes GetBasicType(string rowDataType)
		{
			GlobalData.BasicTypes result;
			switch (rowDataType)
			{
				case SingleIndications:			
				case DoubleIndications:
					result = GlobalData.BasicTypes.DIGITAL_INPUT;
					break;
				case AnalogInputs:
				case PulseCounters:
					result = GlobalData.BasicTypes.ANALOG_INPUT;
					break;
				case SingleCommands:
				case DoubleCommands:
					result = GlobalData.BasicTypes.DIGITAL_OUTPUT;
					break;
				case AnalogOutputs:
					result = GlobalData.BasicTypes.ANALOG_OUTPUT;
					break;
				case String:
					result = GlobalData.BasicTypes.STRING;
					break;
				case Directory:
					result = GlobalData.BasicTypes.DIRECTORY;
					break;
				default:					
					throw new Exception(Resource.findnobasictypefor+" "+ rowDataType + " "+Resource.in1+" "+GlobalData.ProtocolList.getProtocolName("Modbus_TCP_Master"));
			}
			return result;
		}
		
		/// <summary>
		/// Returns a fresh list of the selectable object types in fixed order. Directory is not in
		/// this list, although GetBasicType and GetGpcNumber both accept it.
		/// </summary>
		internal static ArrayList GetRowDataTypeList()
		{
			return new ArrayList
				{
					new GlobalData.ComboBoxRange(SingleIndications),
					new GlobalData.ComboBoxRange(DoubleIndications),
					new GlobalData.ComboBoxRange(AnalogInputs),
					new GlobalData.ComboBoxRange(PulseCounters),
					new GlobalData.ComboBoxRange(SingleCommands),
					new GlobalData.ComboBoxRange(DoubleCommands),
					new GlobalData.ComboBoxRange(AnalogOutputs),
					new GlobalData.ComboBoxRange(String)	
				};
		}

		/// <summary>
		/// Filters the object types to those whose GetBasicType result equals basicType. DIRECTORY
		/// and any other value with no case return an empty list rather than throwing.
		/// </summary>
		internal static ArrayList GetRowDataTypeList(GlobalData.BasicTypes basicType)
		{
			ArrayList list = new ArrayList();
			switch (basicType)
			{
				case GlobalData.BasicTypes.DIGITAL_OUTPUT:
					list.Add(new GlobalData.ComboBoxRange(SingleCommands));
					list.Add(new GlobalData.ComboBoxRange(DoubleCommands));
					break;
				case GlobalData.BasicTypes.ANALOG_INPUT:
					list.Add(new GlobalData.ComboBoxRange(AnalogInputs));
					list.Add(new GlobalData.ComboBoxRange(PulseCounters));
					break;
				case GlobalData.BasicTypes.DIGITAL_INPUT:
					list.Add(new GlobalData.ComboBoxRange(SingleIndications));
					list.Add(new GlobalData.ComboBoxRange(DoubleIndications));
					break;
				case GlobalData.BasicTypes.ANALOG_OUTPUT:
					list.Add(new GlobalData.ComboBoxRange(AnalogOutputs));
					break;
				case GlobalData.BasicTypes.STRING:
					list.Add(new GlobalData.ComboBoxRange(String));
					break;
			}
			return list; 
		}	
		/// <summary>
		/// Gives the functions offered for an object type. An unknown type, and Directory, return
		/// an empty list. Single Indications is the only type that offers all four read functions.
		/// </summary>
		internal static ArrayList GetFunctionTypeList(string objectType)
		{
			ArrayList list = new ArrayList();
			switch (objectType)
			{
				case SingleIndications:
					list.Add(new GlobalData.ComboBoxRange(ReadCoilStatus));
					list.Add(new GlobalData.ComboBoxRange(ReadDiscreteInputs));
					list.Add(new GlobalData.ComboBoxRange(ReadHoldingRegister));
					list.Add(new GlobalData.ComboBoxRange(ReadInputRegister));
					break;
				case DoubleIndications:
					list.Add(new GlobalData.ComboBoxRange(ReadCoilStatus));
					list.Add(new GlobalData.ComboBoxRange(ReadDiscreteInputs));
					break;
				case AnalogInputs:
				case String:
					list.Add(new GlobalData.ComboBoxRange(ReadHoldingRegister));
					list.Add(new GlobalData.ComboBoxRange(ReadInputRegister));
					break;
				case PulseCounters:
					list.Add(new GlobalData.ComboBoxRange(ReadHoldingRegister));
					break;
				case SingleCommands:
					list.Add(new GlobalData.ComboBoxRange(ForceSingleCoil));
					list.Add(new GlobalData.ComboBoxRange(ForceSingleRegister));
					break;
				case DoubleCommands:
					list.Add(new GlobalData.ComboBoxRange(ForceMultipleCoils));
					break;
				case AnalogOutputs:
					list.Add(new GlobalData.ComboBoxRange(ForceSingleRegister));
					// The two-argument entry pairs the display text with the XML spelling. The XML
					// spelling is the one that the keys in GetFormatList and GetGpcNumber expect.
					list.Add(new GlobalData.ComboBoxRange(ForceMultipleRegister,ForceMultipleRegister_XML_Value));
					break;
			}
			return list; 
		}
		
		/// <summary>
		/// Uses the same '$' key as GetGpcNumber but without a format segment. Pairs that take no
		/// format, such as "Single Indications$Read Coil Status", return an empty list, and
		/// GetGpcNumber then looks them up under the matching two-part key.
		/// </summary>
		internal static ArrayList GetFormatList(string objectType, string functionType)
		{
			ArrayList list = new ArrayList();
			string objectTypeFunctionType = string.Empty;
			objectTypeFunctionType = objectType + "$"+functionType;
			
			switch (objectTypeFunctionType)
			{
				// Holding and input registers read as single indications offer only the SI-mapped
				// register format.
				case "Single Indications$Read Holding Register":
				case "Single Indications$Read Input Register":
					list.Add(new GlobalData.ComboBoxRange(SingleRegisterToBeMappedToSI));
					break;
				case "Analog Inputs$Read Holding Register":
					list.Add(new GlobalData.ComboBoxRange(Double));
					list.Add(new GlobalData.ComboBoxRange(Float));
					list.Add(new GlobalData.ComboBoxRange(Float2Registers_lsw_msw,Float2Registers_lsw_msw_XML_Value));
					list.Add(new GlobalData.ComboBoxRange(Signed32Bit_lsw_msw));
					list.Add(new GlobalData.ComboBoxRange(Signed32Bit_msw_lsw));
					list.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
					list.Add(new GlobalData.ComboBoxRange(Unsigned32Bit_lsw_msw));
					list.Add(new GlobalData.ComboBoxRange(Unsigned3Bit_msw_lsw));
					list.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister));
					break;
				// The unsigned msw-lsw entry here carries the spaced XML value, while the Holding
				// Register list below adds it without one. This follows the spellings in the
				// GetGpcNumber keys 9 and 50.
				case "Analog Inputs$Read Input Register":
					list.Add(new GlobalData.ComboBoxRange(Float));
					list.Add(new GlobalData.ComboBoxRange(Float2Registers_lsw_msw, Float2Registers_lsw_msw_XML_Value));
					list.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister));
					list.Add(new GlobalData.ComboBoxRange(Signed32Bit_lsw_msw));
					list.Add(new GlobalData.ComboBoxRange(Signed32Bit_msw_lsw));
					list.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
					list.Add(new GlobalData.ComboBoxRange(Unsigned3Bit_msw_lsw, Unsigned3Bit_msw_lsw_XML_Value));
					list.Add(new GlobalData.ComboBoxRange(Unsigned32Bit_lsw_msw));
					break;
				case "Pulse Counters$Read Holding Register":
					list.Add(new GlobalData.ComboBoxRange(Signed32Bit_lsw_msw));
					list.Add(new GlobalData.ComboBoxRange(Signed32Bit_msw_lsw));
					list.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
					list.Add(new GlobalData.ComboBoxRange(Unsigned32Bit_lsw_msw));
					list.Add(new GlobalData.ComboBoxRange(Unsigned3Bit_msw_lsw));
					list.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister));
					break;
				case "Single Commands$Force Single Register":
					list.Add(new GlobalData.ComboBoxRange(RegisterMappedTo16SC));
					break;
				case "Analog Outputs$Force Single Register":
					list.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
					list.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister));
					break;
				// Reached only when the function passed in is the XML spelling "Force Multiple
				// Registers".
				case "Analog Outputs$Force Multiple Registers":
					list.Add(new GlobalData.ComboBoxRange(Float));
					list.Add(new GlobalData.ComboBoxRange(Float2Registers_lsw_msw,Float2Registers_lsw_msw_XML_Value));
					list.Add(new GlobalData.ComboBoxRange(Signed32Bit_lsw_msw));
					list.Add(new GlobalData.ComboBoxRange(Signed32Bit_msw_lsw));
					list.Add(new GlobalData.ComboBoxRange(Unsigned32Bit_lsw_msw));
					list.Add(new GlobalData.ComboBoxRange(Unsigned3Bit_msw_lsw));
					break;
			}
			return list; 
		}
		/// <summary>
		/// Returns every function name, with no filter by object type, in a fixed order that
		/// differs from the constant order.
		/// </summary>
		internal static ArrayList GetExcelFunctionTypeList()
		{
			return new ArrayList
				{
					new GlobalData.ComboBoxRange(ReadCoilStatus),
					new GlobalData.ComboBoxRange(ReadDiscreteInputs),
					new GlobalData.ComboBoxRange(ReadHoldingRegister),
					new GlobalData.ComboBoxRange(ReadInputRegister),
					new GlobalData.ComboBoxRange(ForceSingleCoil),
					new GlobalData.ComboBoxRange(ForceSingleRegister),
					new GlobalData.ComboBoxRange(ForceMultipleCoils),
					new GlobalData.ComboBoxRange(ForceMultipleRegister,ForceMultipleRegister_XML_Value)
				};
		}
		
		/// <summary>
		/// Returns format names without filtering by object type or function. It includes the
		/// SI-mapped and 16-command register formats, but has no DI-mapped entry.
		/// </summary>
		internal static ArrayList GetExcelFormatTypeList()
		{
			return new ArrayList
				{
					new GlobalData.ComboBoxRange(Double),
					new GlobalData.ComboBoxRange(Float),
					new GlobalData.ComboBoxRange(Float2Registers_lsw_msw,Float2Registers_lsw_msw_XML_Value),
					new GlobalData.ComboBoxRange(Signed32Bit_lsw_msw),
					new GlobalData.ComboBoxRange(Signed32Bit_msw_lsw),
					new GlobalData.ComboBoxRange(SignedSingleRegister),
					new GlobalData.ComboBoxRange(Unsigned32Bit_lsw_msw),
					new GlobalData.ComboBoxRange(Unsigned3Bit_msw_lsw,Unsigned3Bit_msw_lsw_XML_Value),
					new GlobalData.ComboBoxRange(UnsignedSingleRegister),
					new GlobalData.ComboBoxRange(RegisterMappedTo16SC),
					new GlobalData.ComboBoxRange(SingleRegisterToBeMappedToSI)
				};
		}
	}
}
