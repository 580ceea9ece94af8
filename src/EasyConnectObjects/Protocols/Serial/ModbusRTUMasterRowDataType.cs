/*
 * Defines the vocabulary for a Modbus RTU master's data rows: object types, Modbus function names
 * and register formats as string constants, plus static methods that turn them into pick lists and
 * numeric codes. Each list method takes the choices made from the one before as its arguments:
 * GetRowDataTypeList gives object types, GetFunctionTypeList narrows functions per object type,
 * and GetFormatList narrows formats per object type and function pair, while the Excel methods
 * return flat, unfiltered lists. GetGpcNumber joins the three chosen strings with '$' and maps the
 * result to a code string, and GetBasicType maps an object type to a BasicTypes category. Both
 * throw on texts they don't know, so their switch keys must stay in step with the texts the list
 * methods offer. The class keeps no state, and every list call builds a new ArrayList.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// All members are constants or static methods, so nothing here depends on an instance or on
    /// call order.
    /// </summary>
    internal class ModbusRTUMasterRowDataType
    {
        /// <summary>
        /// Object type texts. GetBasicType and the list methods switch on these exact strings, and
        /// GetGpcNumber uses them as the first '$'-separated part of its key.
        /// </summary>
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string PulseCounters = "Pulse Counters";
        internal const string SingleCommands = "Single Commands";
        internal const string DoubleCommands = "Double Commands";
        internal const string AnalogOutputs = "Analog Outputs";
        /// <summary>
        /// Inside this class the simple name String resolves to this constant rather than to
        /// System.String, so 'case (String)' compares against the text "String"; the keyword string
        /// still names the type.
        /// </summary>
        internal const string String = "String";
        /// <summary>
        /// Directory maps to BasicTypes.DIRECTORY and to code 60, but neither GetRowDataTypeList
        /// overload offers it.
        /// </summary>
        internal const string Directory = "Directory";

        /// <summary>
        /// Function texts, used as the second part of the GetGpcNumber and GetFormatList keys.
        /// </summary>
        internal const string ReadCoilStatus = "Read Coil Status";
        internal const string ReadDiscreteInputs = "Read Discrete Inputs";
        internal const string ReadHoldingRegister = "Read Holding Register";
        internal const string ReadInputRegister = "Read Input Register";
        internal const string ForceSingleCoil = "Force Single Coil";
        internal const string ForceMultipleCoils = "Force Multiple Coils";
        internal const string ForceSingleRegister = "Force Single Register";
        
        /// <summary>
        /// The display spelling ends in 'Register'; the _XML_Value spelling ends in 'Registers',
        /// and that is the one the keys match. 'Analog Outputs$Force Multiple Registers$Float'
        /// gives 29, while 'Analog Outputs$Force Multiple Register$Float' throws.
        /// </summary>
        internal const string ForceMultipleRegister = "Force Multiple Register";
        internal const string ForceMultipleRegister_XML_Value = "Force Multiple Registers";
        /// <summary>
        /// These three and Node_Control are offered only for Analog Inputs and Analog Outputs.
        /// Their only format is Unsigned Single Register, and in GetGpcNumber they share codes 6
        /// and 24 with the plain single-register read and write.
        /// </summary>
        internal const string Node_Diagnostic_Point = "Node Diagnostic Point";
        internal const string Channel_Diagnostic_Point = "Channel Diagnostic Point";
        internal const string Device_Diagnostic_Point = "Device Diagnostic Point";
        internal const string Node_Control = "Node Control";
        /// <summary>
        /// Like String, the names Double and Float inside this class bind to these constants, not
        /// to System.Double or System.Single.
        /// </summary>
        internal const string Double                    = "Double";
        internal const string Float                     = "Float";

        /// <summary>
        /// GetGpcNumber and GetFormatList never use the display text 'Float (lsw-msw)'. Their keys
        /// use the paired 'Float2-Registers(lsw-msw)' text, which every list passes as the second
        /// ComboBoxRange argument.
        /// </summary>
        internal const string Float2Registers_lsw_msw = "Float (lsw-msw)";
        internal const string Float2Registers_lsw_msw_XML_Value = "Float2-Registers(lsw-msw)";

        internal const string Signed32Bit_lsw_msw       = "Signed 32 bit(lsw-msw)";
        internal const string Signed32Bit_msw_lsw       = "Signed 32 bit(msw-lsw)";
        internal const string SignedSingleRegister      = "Signed Single Register";

        internal const string Unsigned32Bit_lsw_msw     = "Unsigned 32 bit(lsw-msw)";
        /// <summary>
        /// The _XML_Value text differs only by a space before the parenthesis. GetGpcNumber expects
        /// the spaced form for Read Input Register (code 50) and the unspaced form for Read Holding
        /// Register (9) and Force Multiple Registers (27).
        /// </summary>
        internal const string Unsigned3Bit_msw_lsw      = "Unsigned 32 bit(msw-lsw)";
        internal const string Unsigned3Bit_msw_lsw_XML_Value = "Unsigned 32 bit (msw-lsw)";
        internal const string UnsignedSingleRegister    = "Unsigned Single Register";

        /// <summary>
        /// Each of these formats packs one register into indications or commands. GetFormatList
        /// offers the SI form for Single Indications read from holding or input registers, and the
        /// 16 SC form only for Single Commands with Force Single Register.
        /// </summary>
        internal const string SingleRegisterToBeMappedToSI = "Single Register to be Mapped to SI";
        internal const string SingleRegisterToBeMappedToDI = "Single Register to be Mapped to DI";
        internal const string RegisterMappedTo16SC = "Register mapped to 16 Single Commands";

        /// <summary>
        /// Appears as the format part of one GetGpcNumber key, 'Analog Inputs$Read Holding
        /// Register$SI/DI to US Single Reg', which maps to 53. GetFormatList does not offer it.
        /// </summary>
        internal const string SI_DI_to_US_Single_Reg = "SI/DI to US Single Reg";

        /// <summary>
        /// Returns the code for an object type, function and format as a decimal string, or throws
        /// for any combination it doesn't list. format must not be null, and neither must function
        /// when format is empty, because CompareTo is called on them.
        /// </summary>
        internal static string GetGpcNumber(string objectType, string function, string format)
        {
            int gpcNumber;
            string key = string.Empty;

            // Empty parts are dropped only from the end. Format and function both empty gives
            // 'Directory' (60); only format empty gives 'Single Commands$Force Single Coil' (21).
            // A format with an empty function still builds 'Analog Inputs$$Float', which matches
            // no case and throws.
            if (format.CompareTo(string.Empty) == 0)
            {
                if (function.CompareTo(string.Empty) == 0)
                    key = objectType;
                else
                    key = objectType + "$" + function;
            }
            else
                key = objectType + "$" + function + "$" + format;

            // Matching is exact and case-sensitive, so a changed space or letter case falls to the
            // default and throws. The codes are not contiguous, cases are not in numeric order,
            // and some codes are reached by several keys.
            switch (key)
            {
                // Coil and discrete-input reads carry no format, so these keys have two parts.
                // GetFormatList returns an empty list for these pairs.
                case ("Single Indications$Read Coil Status"):
                    gpcNumber = 1;
                    break;
                case ("Single Indications$Read Discrete Inputs"):
                    gpcNumber = 2;
                    break;
                case ("Double Indications$Read Coil Status"):
                    gpcNumber = 3;
                    break;
                case ("Double Indications$Read Discrete Inputs"):
                    gpcNumber = 4;
                    break;
                // Codes 5 to 13 cover the holding-register formats for Analog Inputs in the same
                // order as the named formats: signed and unsigned single, 32 bit in both word
                // orders, then Float, Float2 and Double.
                case ("Analog Inputs$Read Holding Register$Signed Single Register"):
                    gpcNumber = 5;
                    break;
                // The three diagnostic-point functions share code 6 with the plain unsigned
                // holding-register read.
                case ("Analog Inputs$Read Holding Register$Unsigned Single Register"):
                case ("Analog Inputs$Node Diagnostic Point$Unsigned Single Register"):
                case ("Analog Inputs$Channel Diagnostic Point$Unsigned Single Register"):
                case ("Analog Inputs$Device Diagnostic Point$Unsigned Single Register"):
                    gpcNumber = 6;
                    break;
                case ("Analog Inputs$Read Holding Register$Signed 32 bit(msw-lsw)"):
                    gpcNumber = 7;
                    break;
                case ("Analog Inputs$Read Holding Register$Signed 32 bit(lsw-msw)"):
                    gpcNumber = 8;
                    break;
                case ("Analog Inputs$Read Holding Register$Unsigned 32 bit(msw-lsw)"):
                    gpcNumber = 9;
                    break;
                case ("Analog Inputs$Read Holding Register$Unsigned 32 bit(lsw-msw)"):
                    gpcNumber = 10;
                    break;
                case ("Analog Inputs$Read Holding Register$Float"):
                    gpcNumber = 11;
                    break;
                case ("Analog Inputs$Read Holding Register$Float2-Registers(lsw-msw)"):
                    gpcNumber = 12;
                    break;
                case ("Analog Inputs$Read Holding Register$Double"):
                    gpcNumber = 13;
                    break;
                case ("Analog Inputs$Read Input Register$Unsigned Single Register"):
                    gpcNumber = 14;
                    break;
                // Pulse Counters repeat the six integer formats from codes 5 to 10 as 15 to 20.
                // Float and Double have no pulse counter key.
                case ("Pulse Counters$Read Holding Register$Signed Single Register"):
                    gpcNumber = 15;
                    break;
                case ("Pulse Counters$Read Holding Register$Unsigned Single Register"):
                    gpcNumber = 16;
                    break;
                case ("Pulse Counters$Read Holding Register$Signed 32 bit(msw-lsw)"):
                    gpcNumber = 17;
                    break;
                case ("Pulse Counters$Read Holding Register$Signed 32 bit(lsw-msw)"):
                    gpcNumber = 18;
                    break;
                case ("Pulse Counters$Read Holding Register$Unsigned 32 bit(msw-lsw)"):
                    gpcNumber = 19;
                    break;
                case ("Pulse Counters$Read Holding Register$Unsigned 32 bit(lsw-msw)"):
                    gpcNumber = 20;
                    break;
                case ("Single Commands$Force Single Coil"):
                    gpcNumber = 21;
                    break;
                case ("Double Commands$Force Multiple Coils"):
                    gpcNumber = 22;
                    break;
                case ("Analog Outputs$Force Single Register$Signed Single Register"):
                    gpcNumber = 23;
                    break;
                case ("Analog Outputs$Force Single Register$Unsigned Single Register"):
                // Node Control shares code 24 with the unsigned single-register write.
                case ("Analog Outputs$Node Control$Unsigned Single Register"):
                    gpcNumber = 24;
                    break;
                // From here the function part is the plural 'Force Multiple Registers', the text
                // paired as _XML_Value with ForceMultipleRegister.
                case ("Analog Outputs$Force Multiple Registers$Signed 32 bit(msw-lsw)"):
                    gpcNumber = 25;
                    break;
                case ("Analog Outputs$Force Multiple Registers$Signed 32 bit(lsw-msw)"):
                    gpcNumber = 26;
                    break;
                case ("Analog Outputs$Force Multiple Registers$Unsigned 32 bit(msw-lsw)"):
                    gpcNumber = 27;
                    break;
                case ("Analog Outputs$Force Multiple Registers$Unsigned 32 bit(lsw-msw)"):
                    gpcNumber = 28;
                    break;
                case ("Analog Outputs$Force Multiple Registers$Float"):
                    gpcNumber = 29;
                    break;
                case ("Analog Outputs$Force Multiple Registers$Float2-Registers(lsw-msw)"):
                    gpcNumber = 30;
                    break;
                // These 32 bit and float formats with Force Single Register have their own codes,
                // 31 to 36, distinct from the multiple-register ones, 25 to 30.
                case ("Analog Outputs$Force Single Register$Signed 32 bit(msw-lsw)"):
                    gpcNumber = 31;
                    break;
                case ("Analog Outputs$Force Single Register$Signed 32 bit(lsw-msw)"):
                    gpcNumber = 32;
                    break;
                case ("Analog Outputs$Force Single Register$Unsigned 32 bit(msw-lsw)"):
                    gpcNumber = 33;
                    break;
                case ("Analog Outputs$Force Single Register$Unsigned 32 bit(lsw-msw)"):
                    gpcNumber = 34;
                    break;
                case ("Analog Outputs$Force Single Register$Float"):
                    gpcNumber = 35;
                    break;
                case ("Analog Outputs$Force Single Register$Float2-Registers(lsw-msw)"):
                    gpcNumber = 36;
                    break;
                case ("Analog Outputs$Force Multiple Registers$Signed Single Register"):
                    gpcNumber = 37;
                    break;
                case ("Analog Outputs$Force Multiple Registers$Unsigned Single Register"):
                    gpcNumber = 38;
                    break;
                case ("Analog Inputs$Read Input Register$Float"):
                    gpcNumber = 39;
                    break;
                case ("Analog Inputs$Read Input Register$Float2-Registers(lsw-msw)"):
                    gpcNumber = 40;
                    break;
           
                // Codes 43 to 46 are the four combinations of SI or DI with a holding or input
                // register. Each uses a literal string rather than the constants above.
                case "Single Indications$Read Holding Register$Single Register to be Mapped to SI":
                    gpcNumber = 43;
                    break;
                case "Double Indications$Read Holding Register$Single Register to be Mapped to DI":
                    gpcNumber = 44;
                    break;
                case "Single Indications$Read Input Register$Single Register to be Mapped to SI":
                    gpcNumber = 45;
                    break;
                case "Double Indications$Read Input Register$Single Register to be Mapped to DI":
                    gpcNumber = 46;
                    break;
                case ("Analog Inputs$Read Input Register$Signed Single Register"):
                    gpcNumber = 47;
                    break;
                case ("Analog Inputs$Read Input Register$Signed 32 bit(msw-lsw)"):
                    gpcNumber = 48;
                    break;
                case ("Analog Inputs$Read Input Register$Signed 32 bit(lsw-msw)"):
                    gpcNumber = 49;
                    break;
                // This key needs the spaced 'Unsigned 32 bit (msw-lsw)'. The unspaced text used
                // for holding registers throws here.
                case ("Analog Inputs$Read Input Register$Unsigned 32 bit (msw-lsw)"):
                    gpcNumber = 50;
                    break;
                case ("Analog Inputs$Read Input Register$Unsigned 32 bit(lsw-msw)"):
                    gpcNumber = 51;
                    break;

                case ("Single Commands$Force Single Register$Register mapped to 16 Single Commands"):
                    gpcNumber = 57;
                    break;
                // String rows have no format, so GetGpcNumber sees a two-part key. GetFormatList
                // returns nothing for String pairs.
                case ("String$Read Holding Register"):
                    gpcNumber = 58;
                    break;
                case ("String$Read Input Register"):
                    gpcNumber = 59;
                    break;
                case "Analog Inputs$Read Holding Register$SI/DI to US Single Reg":
                    gpcNumber = 53;
                    break;
                // This case matches the constant 'Directory', so it fires only when function and
                // format are both empty and the key is the object type alone.
                case Directory:
                    gpcNumber = 60;
                    break;
                default:
                    // The message combines Resource texts, the three inputs in quotes, and the
                    // name that ProtocolList.getProtocolName returns for "Modbus_RTU_Master".
                    // Callers see a plain Exception, not a more specific type.
                    throw new Exception(Resource.configured + "'" + objectType + "' - '" + function + "' - '" 
                        + format + "'" + Resource.valuein + " " 
                        + GlobalData.ProtocolList.getProtocolName("Modbus_RTU_Master") 
                        + " " + Resource.isnotdefined);
            }

            // The int is returned as its decimal text, for example 53 becomes "53".
            return gpcNumber.ToString();
        }

        /// <summary>
        /// Maps each object type to one BasicTypes category, merging pairs such as Single and
        /// Double Indications into DIGITAL_INPUT. A null or unknown text reaches the default and
        /// throws rather than returning a fallback.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes basicType;

            switch (rowDataType)
            {
                case (SingleIndications):
                case (DoubleIndications):
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                case (AnalogInputs):
                case (PulseCounters):
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case (SingleCommands):
                case (DoubleCommands):
                    basicType = BasicTypes.DIGITAL_OUTPUT;
                    break;
                case (AnalogOutputs):
                    basicType = BasicTypes.ANALOG_OUTPUT;
                    break;
                case (String):
                    basicType = BasicTypes.STRING;
                    break;
                case (Directory):
                    basicType = BasicTypes.DIRECTORY;
                    break;
                default:
                    // The message names the unmatched text and the protocol name, built from
                    // Resource strings as in GetGpcNumber.
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " 
                        + GlobalData.ProtocolList.getProtocolName("Modbus_RTU_Master"));
            }
            return basicType;
        }

        /// <summary>
        /// Lists eight object types and leaves out Directory. A fresh list is built on every call,
        /// so a caller may change it freely.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList() { 
                new ComboBoxRange(SingleIndications), 
                new ComboBoxRange(DoubleIndications), 
                new ComboBoxRange(AnalogInputs), 
                new ComboBoxRange(PulseCounters),
                new ComboBoxRange(SingleCommands),
                new ComboBoxRange(DoubleCommands),
                new ComboBoxRange(AnalogOutputs),
                new ComboBoxRange(String)
            };
        }

        /// <summary>
        /// Reverses GetBasicType: for a category it returns the object types that map to it.
        /// DIRECTORY, and any category not listed, gives an empty list instead of throwing.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypes = new ArrayList();

            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypes.Add(new ComboBoxRange(SingleCommands));
                    rowDataTypes.Add(new ComboBoxRange(DoubleCommands));
                    break;

                case BasicTypes.ANALOG_INPUT:
                    rowDataTypes.Add(new ComboBoxRange(AnalogInputs));
                    rowDataTypes.Add(new ComboBoxRange(PulseCounters));
                    break;

                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypes.Add(new ComboBoxRange(SingleIndications));
                    rowDataTypes.Add(new ComboBoxRange(DoubleIndications));
                    break;

                case BasicTypes.ANALOG_OUTPUT:
                    rowDataTypes.Add(new ComboBoxRange(AnalogOutputs));
                    break;

                case BasicTypes.STRING:
                    rowDataTypes.Add(new ComboBoxRange(String));
                    break;
            }

            return rowDataTypes;
        }

        /// <summary>
        /// Offers the functions that GetGpcNumber has keys for with this object type, in display
        /// order. Directory or unknown texts give an empty list. This overload always includes the
        /// diagnostic points and Node Control.
        /// </summary>
        internal static ArrayList GetFunctionTypeList(string objectType)
        {
            ArrayList functionTypes = new ArrayList();

            switch (objectType)
            {
                case (SingleIndications):
                    functionTypes.Add(new ComboBoxRange(ReadCoilStatus));
                    functionTypes.Add(new ComboBoxRange(ReadDiscreteInputs));
                    functionTypes.Add(new ComboBoxRange(ReadHoldingRegister));
                    functionTypes.Add(new ComboBoxRange(ReadInputRegister));
                    break;
                case (DoubleIndications):
                    functionTypes.Add(new ComboBoxRange(ReadCoilStatus));
                    functionTypes.Add(new ComboBoxRange(ReadDiscreteInputs));
                    break;
                case (AnalogInputs):
                    functionTypes.Add(new ComboBoxRange(ReadHoldingRegister));
                    functionTypes.Add(new ComboBoxRange(ReadInputRegister));
                    functionTypes.Add(new ComboBoxRange(Node_Diagnostic_Point));
                    functionTypes.Add(new ComboBoxRange(Channel_Diagnostic_Point));
                    functionTypes.Add(new ComboBoxRange(Device_Diagnostic_Point));
                    break;
                case (PulseCounters):
                    functionTypes.Add(new ComboBoxRange(ReadHoldingRegister));
                    break;
                case (SingleCommands):
                    functionTypes.Add(new ComboBoxRange(ForceSingleCoil));
                    functionTypes.Add(new ComboBoxRange(ForceSingleRegister));
                    break;
                case (DoubleCommands):
                    functionTypes.Add(new ComboBoxRange(ForceMultipleCoils));
                    break;
                case (AnalogOutputs):
                    functionTypes.Add(new ComboBoxRange(ForceSingleRegister));
                    // The second argument, 'Force Multiple Registers', is the spelling the keys in
                    // GetGpcNumber and GetFormatList use.
                    functionTypes.Add(new ComboBoxRange(ForceMultipleRegister, ForceMultipleRegister_XML_Value));
                    functionTypes.Add(new ComboBoxRange(Node_Control));
                    break;
                case (String):
                    functionTypes.Add(new ComboBoxRange(ReadHoldingRegister));
                    functionTypes.Add(new ComboBoxRange(ReadInputRegister));
                    break;
            }

            return functionTypes;
        }

        /// <summary>
        /// Same lists as the one-argument overload, except that the diagnostic points and Node
        /// Control are added only when dialDiagStat is exactly "1". "0", "", "true" and null all
        /// leave them out.
        /// </summary>
        internal static ArrayList GetFunctionTypeList(string objectType, string dialDiagStat)
        {
            ArrayList functionTypes = new ArrayList();

            switch (objectType)
            {
                case (SingleIndications):
                    functionTypes.Add(new ComboBoxRange(ReadCoilStatus));
                    functionTypes.Add(new ComboBoxRange(ReadDiscreteInputs));
                    functionTypes.Add(new ComboBoxRange(ReadHoldingRegister));
                    functionTypes.Add(new ComboBoxRange(ReadInputRegister));
                    break;
                case (DoubleIndications):
                    functionTypes.Add(new ComboBoxRange(ReadCoilStatus));
                    functionTypes.Add(new ComboBoxRange(ReadDiscreteInputs));
                    break;
                case (AnalogInputs):
                    functionTypes.Add(new ComboBoxRange(ReadHoldingRegister));
                    functionTypes.Add(new ComboBoxRange(ReadInputRegister));
                    // With "1", Analog Inputs gets five functions; otherwise it gets only the two
                    // register reads.
                    if (dialDiagStat == "1")
                    {
                        functionTypes.Add(new ComboBoxRange(Node_Diagnostic_Point));
                        functionTypes.Add(new ComboBoxRange(Channel_Diagnostic_Point));
                        functionTypes.Add(new ComboBoxRange(Device_Diagnostic_Point));
                    }
                    break;
                case (PulseCounters):
                    functionTypes.Add(new ComboBoxRange(ReadHoldingRegister));
                    break;
                case (SingleCommands):
                    functionTypes.Add(new ComboBoxRange(ForceSingleCoil));
                    functionTypes.Add(new ComboBoxRange(ForceSingleRegister));
                    break;
                case (DoubleCommands):
                    functionTypes.Add(new ComboBoxRange(ForceMultipleCoils));
                    break;
                case (AnalogOutputs):
                    functionTypes.Add(new ComboBoxRange(ForceSingleRegister));
                    functionTypes.Add(new ComboBoxRange(ForceMultipleRegister, ForceMultipleRegister_XML_Value));
                    // Analog Outputs then ends with Node Control as its third function; otherwise
                    // only the two register writes remain.
                    if (dialDiagStat == "1")
                        functionTypes.Add(new ComboBoxRange(Node_Control));
                    break;
                case (String):
                    functionTypes.Add(new ComboBoxRange(ReadHoldingRegister));
                    functionTypes.Add(new ComboBoxRange(ReadInputRegister));
                    break;
            }

            return functionTypes;
        }

        /// <summary>
        /// Returns the formats valid for an object type and function pair. The key is always two
        /// parts, so functionType must use the key spelling, such as 'Force Multiple Registers'.
        /// Pairs with no case, such as 'Single Indications$Read Coil Status', give an empty list.
        /// Those are the pairs GetGpcNumber expects with an empty format.
        /// </summary>
        internal static ArrayList GetFormatList(string objectType, string functionType)
        {
            ArrayList formatTypes = new ArrayList();

            string key = string.Empty;
            key = objectType + "$" + functionType;

            switch (key)
            {
                case "Single Indications$Read Holding Register":
                case "Single Indications$Read Input Register":
                    formatTypes.Add(new ComboBoxRange(SingleRegisterToBeMappedToSI));
                    break;

                // Nine formats. Double is offered only here, and the unsigned msw-lsw entry passes
                // no second text because the holding-register key in GetGpcNumber (code 9) uses
                // the unspaced form.
                case ("Analog Inputs$Read Holding Register"):
                    formatTypes.Add(new ComboBoxRange(Double));
                    formatTypes.Add(new ComboBoxRange(Float));
                    formatTypes.Add(new ComboBoxRange(Float2Registers_lsw_msw, Float2Registers_lsw_msw_XML_Value));
                    formatTypes.Add(new ComboBoxRange(Signed32Bit_lsw_msw));
                    formatTypes.Add(new ComboBoxRange(Signed32Bit_msw_lsw));
                    formatTypes.Add(new ComboBoxRange(SignedSingleRegister));
                    formatTypes.Add(new ComboBoxRange(Unsigned32Bit_lsw_msw));
                    formatTypes.Add(new ComboBoxRange(Unsigned3Bit_msw_lsw));
                    formatTypes.Add(new ComboBoxRange(UnsignedSingleRegister));
                    break;
                // Eight formats, without Double. The unsigned msw-lsw entry carries the spaced
                // text that GetGpcNumber's code 50 key needs.
                case ("Analog Inputs$Read Input Register"):
                    formatTypes.Add(new ComboBoxRange(Float));
                    formatTypes.Add(new ComboBoxRange(Float2Registers_lsw_msw, Float2Registers_lsw_msw_XML_Value));
                    formatTypes.Add(new ComboBoxRange(Signed32Bit_lsw_msw));
                    formatTypes.Add(new ComboBoxRange(Signed32Bit_msw_lsw));
                    formatTypes.Add(new ComboBoxRange(UnsignedSingleRegister));
                    formatTypes.Add(new ComboBoxRange(SignedSingleRegister));
                    formatTypes.Add(new ComboBoxRange(Unsigned3Bit_msw_lsw, Unsigned3Bit_msw_lsw_XML_Value));
                    formatTypes.Add(new ComboBoxRange(Unsigned32Bit_lsw_msw));
                    break;
                // The six integer formats, each matching one of codes 15 to 20.
                case ("Pulse Counters$Read Holding Register"):
                    formatTypes.Add(new ComboBoxRange(Signed32Bit_lsw_msw));
                    formatTypes.Add(new ComboBoxRange(Signed32Bit_msw_lsw));
                    formatTypes.Add(new ComboBoxRange(SignedSingleRegister));
                    formatTypes.Add(new ComboBoxRange(Unsigned32Bit_lsw_msw));
                    formatTypes.Add(new ComboBoxRange(Unsigned3Bit_msw_lsw));
                    formatTypes.Add(new ComboBoxRange(UnsignedSingleRegister));
                    break;

                // The only format for single commands written through a register; with it
                // GetGpcNumber returns 57.
                case ("Single Commands$Force Single Register"):
                    formatTypes.Add(new ComboBoxRange(RegisterMappedTo16SC));
                    break;

                case ("Analog Outputs$Force Single Register"):
                    formatTypes.Add(new ComboBoxRange(SignedSingleRegister));
                    formatTypes.Add(new ComboBoxRange(UnsignedSingleRegister));
                    break;

                // Six formats matching codes 25 to 30. The single-register formats with codes 37
                // and 38 are not offered here.
                case ("Analog Outputs$Force Multiple Registers"):
                    formatTypes.Add(new ComboBoxRange(Float));
                    formatTypes.Add(new ComboBoxRange(Float2Registers_lsw_msw, Float2Registers_lsw_msw_XML_Value));
                    formatTypes.Add(new ComboBoxRange(Signed32Bit_lsw_msw));
                    formatTypes.Add(new ComboBoxRange(Signed32Bit_msw_lsw));
                    formatTypes.Add(new ComboBoxRange(Unsigned32Bit_lsw_msw));
                    formatTypes.Add(new ComboBoxRange(Unsigned3Bit_msw_lsw));
                    break;

                // Diagnostic points and Node Control take only Unsigned Single Register, which
                // leads to codes 6 and 24.
                case ("Analog Inputs$Node Diagnostic Point"):
                case ("Analog Inputs$Channel Diagnostic Point"):
                case ("Analog Inputs$Device Diagnostic Point"):
                case ("Analog Outputs$Node Control"):
                    formatTypes.Add(new ComboBoxRange(UnsignedSingleRegister));
                    break;
            }

            return formatTypes;
        }

        /// <summary>
        /// Lists all twelve function texts in one flat list without regard to object type. A choice
        /// from it can still fail in GetGpcNumber if it does not fit the row's object type.
        /// </summary>
        internal static ArrayList GetExcelFunctionTypeList()
        {
            return new ArrayList() { 
                new ComboBoxRange(ReadCoilStatus), 
                new ComboBoxRange(ReadDiscreteInputs), 
                new ComboBoxRange(ReadHoldingRegister),
                new ComboBoxRange(ReadInputRegister),
                new ComboBoxRange(Node_Diagnostic_Point),
                new ComboBoxRange(Channel_Diagnostic_Point),
                new ComboBoxRange(Device_Diagnostic_Point),
                new ComboBoxRange(ForceSingleCoil),
                new ComboBoxRange(ForceSingleRegister),
                new ComboBoxRange(ForceMultipleCoils),
                new ComboBoxRange(ForceMultipleRegister, ForceMultipleRegister_XML_Value),
                new ComboBoxRange(Node_Control)
            };  
        }

        /// <summary>
        /// Lists eleven format texts in one flat list, with both two-text pairs carrying their key
        /// spellings. As with the function list, fitting the object type and function is left to
        /// GetGpcNumber, which throws on a mismatch.
        /// </summary>
        internal static ArrayList GetExcelFormatTypeList()
        {
            return new ArrayList()
            {
                new ComboBoxRange(Double),
                new ComboBoxRange(Float),
                new ComboBoxRange(Float2Registers_lsw_msw, Float2Registers_lsw_msw_XML_Value),
                new ComboBoxRange(Signed32Bit_lsw_msw),
                new ComboBoxRange(Signed32Bit_msw_lsw),
                new ComboBoxRange(SignedSingleRegister),
                new ComboBoxRange(Unsigned32Bit_lsw_msw),
                new ComboBoxRange(Unsigned3Bit_msw_lsw, Unsigned3Bit_msw_lsw_XML_Value),
                new ComboBoxRange(UnsignedSingleRegister),
                new ComboBoxRange(RegisterMappedTo16SC),
                new ComboBoxRange(SingleRegisterToBeMappedToSI)
            };
        }
    }
}
