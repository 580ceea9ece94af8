/*
 * Lists the object types, Modbus functions and value formats that a SEPAM Modbus master data row
 * may use, and turns a chosen combination into a numeric code. The list methods feed a
 * step-by-step selection: first the object types, either all of them or only those for one basic
 * type. Next come the functions allowed for the chosen object type, then the formats allowed for
 * that object type and function pair. GetGpcNumber joins the three choices with "$" and looks the
 * result up in a fixed table, throwing when the combination is not there. GetBasicType maps an
 * object type back to its basic type. Every member is static and reads only its arguments and the
 * string constants, so there is no shared state and no required call order.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SEPAMModbusMasterRowDataType
    {
        /// <summary>
        /// Object type names, used as display texts and as the first segment of the keys matched in
        /// GetGpcNumber and GetFormatTypeList. Changing a text here without changing those literal
        /// case labels breaks the lookup.
        /// </summary>
        internal const string SingleIndications = "Single Indications";
        internal const string DoubleIndications = "Double Indications";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string SingleCommands = "Single Commands";
        internal const string DoubleCommands = "Double Commands";
        internal const string AnalogOutputs = "Analog Outputs";

        /// <summary>
        /// Modbus function names, which form the second segment of the "$"-joined keys.
        /// GetFunctionTypeList decides which of these each object type may use.
        /// </summary>
        internal const string ReadCoilStatus = "Read Coil Status";
        internal const string ReadDiscreteInputs = "Read Discrete Inputs";
        internal const string ReadHoldingRegister = "Read Holding Register";
        internal const string ReadInputRegister = "Read Input Register";
        internal const string WriteSingleCoil = "Write Single Coil";
        internal const string WriteSingleRegister = "Write Single Register";
        internal const string WriteMultipleCoils = "Write Multiple Coils";
        internal const string WriteMultipleRegisters = "Write Multiple Registers";
        
        /// <summary>
        /// Value formats, which form the optional third key segment. The msw-lsw and lsw-msw
        /// suffixes give the order of the most and least significant 16-bit words of a 32-bit
        /// value.
        /// </summary>
        internal const string Double = "Double";
        internal const string Float = "Float";
        internal const string Float_lsw_msw = "Float (lsw-msw)";
        internal const string Signed32bit_msw_lsw = "Signed 32 bit (msw-lsw)";
        internal const string Signed32bit_lsw_msw = "Signed 32 bit (lsw-msw)";
        internal const string SignedSingleRegister = "Signed Single Register";
        internal const string Unsigned32bit_msw_lsw = "Unsigned 32 bit (msw-lsw)";
        internal const string Unsigned32bit_lsw_msw = "Unsigned 32 bit (lsw-msw)";
        internal const string UnsignedSingleRegister = "Unsigned Single Register";

        /// <summary>
        /// Formats offered only for Single Indications read from a register and for Single Commands
        /// written with Write Single Register. They let one register stand for single points
        /// instead of a numeric value.
        /// </summary>
        internal const string SingleRegistertobemappedtoSI = "Single Register to be mapped to SI";
        internal const string Registermappedto16SingleCommands = "Register mapped to 16 Single Commands";


        /// <summary>
        /// Builds the key objectType$function, adding $format only when format is non-empty, and
        /// returns the matching code as a string. For example, ("Single Commands", "Write Single
        /// Coil", "") builds "Single Commands$Write Single Coil" and returns "21". ("Analog
        /// Inputs", "Read Holding Register", "Float") returns "11". A combination that expects no
        /// format but is given one builds a three-part key that matches nothing, so the call
        /// throws.
        /// </summary>
        internal static string GetGpcNumber(string objectType, string function, string format)
        {
            // The -1 is never returned, because every case below sets a code and the default case
            // throws.
            int gpcId = -1;

            string gpcName = string.Empty;
            // format must not be null, since CompareTo is called on it. Callers pass string.Empty
            // when GetFormatTypeList gave no formats for the pair.
            if (format.CompareTo(string.Empty) == 0)
                gpcName = objectType + "$" + function;
            else
                gpcName = objectType + "$" + function + "$" + format;

            // The case labels are literal strings, so each one must equal the constants above
            // joined with "$" exactly, including spaces, case and parentheses. The codes are not
            // contiguous, for example 14 is followed by 21, and 40 by 43, 45, 47, 50 and 57. New
            // entries therefore cannot be derived from their position.
            switch (gpcName)
            {
                case "Single Indications$Read Coil Status":
                    gpcId = 1;
                    break;
                case "Single Indications$Read Discrete Inputs":
                    gpcId = 2;
                    break;
                case "Double Indications$Read Coil Status":
                    gpcId = 3;
                    break;
                case "Double Indications$Read Discrete Inputs":
                    gpcId = 4;
                    break;
                case "Analog Inputs$Read Holding Register$Signed Single Register":
                    gpcId = 5;
                    break;
                case "Analog Inputs$Read Holding Register$Unsigned Single Register":
                    gpcId = 6;
                    break;
                case "Analog Inputs$Read Holding Register$Signed 32 bit (msw-lsw)":
                    gpcId = 7;
                    break;
                case "Analog Inputs$Read Holding Register$Signed 32 bit (lsw-msw)":
                    gpcId = 8;
                    break;
                case "Analog Inputs$Read Holding Register$Unsigned 32 bit (msw-lsw)":
                    gpcId = 9;
                    break;
                case "Analog Inputs$Read Holding Register$Unsigned 32 bit (lsw-msw)":
                    gpcId = 10;
                    break;
                case "Analog Inputs$Read Holding Register$Float":
                    gpcId = 11;
                    break;
                case "Analog Inputs$Read Holding Register$Float (lsw-msw)":
                    gpcId = 12;
                    break;
                case "Analog Inputs$Read Holding Register$Double":
                    gpcId = 13;
                    break;
                case "Analog Inputs$Read Input Register$Unsigned Single Register":
                    gpcId = 14;
                    break;
                case "Single Commands$Write Single Coil":
                    gpcId = 21;
                    break;
                case "Double Commands$Write Multiple Coils":
                    gpcId = 22;
                    break;
                case "Analog Outputs$Write Single Register$Signed Single Register":
                    gpcId = 23;
                    break;
                case "Analog Outputs$Write Single Register$Unsigned Single Register":
                    gpcId = 24;
                    break;
                case "Analog Outputs$Write Multiple Registers$Signed 32 bit (msw-lsw)":
                    gpcId = 25;
                    break;
                case "Analog Outputs$Write Multiple Registers$Signed 32 bit (lsw-msw)":
                    gpcId = 26;
                    break;
                case "Analog Outputs$Write Multiple Registers$Unsigned 32 bit (msw-lsw)":
                    gpcId = 27;
                    break;
                case "Analog Outputs$Write Multiple Registers$Unsigned 32 bit (lsw-msw)":
                    gpcId = 28;
                    break;
                case "Analog Outputs$Write Multiple Registers$Float":
                    gpcId = 29;
                    break;
                case "Analog Outputs$Write Multiple Registers$Float (lsw-msw)":
                    gpcId = 30;
                    break;
                case "Analog Outputs$Write Single Register$Signed 32 bit (msw-lsw)":
                    gpcId = 31;
                    break;
                case "Analog Outputs$Write Single Register$Signed 32 bit (lsw-msw)":
                    gpcId = 32;
                    break;
                case "Analog Outputs$Write Single Register$Unsigned 32 bit (msw-lsw)":
                    gpcId = 33;
                    break;
                case "Analog Outputs$Write Single Register$Unsigned 32 bit (lsw-msw)":
                    gpcId = 34;
                    break;
                case "Analog Outputs$Write Single Register$Float":
                    gpcId = 35;
                    break;
                case "Analog Outputs$Write Single Register$Float (lsw-msw)":
                    gpcId = 36;
                    break;
                case "Analog Outputs$Write Multiple Registers$Signed Single Register":
                    gpcId = 37;
                    break;
                case "Analog Outputs$Write Multiple Registers$Unsigned Single Register":
                    gpcId = 38;
                    break;
                case "Analog Inputs$Read Input Register$Float":
                    gpcId = 39;
                    break;
                case "Analog Inputs$Read Input Register$Float (lsw-msw)":
                    gpcId = 40;
                    break;
                case "Single Indications$Read Holding Register$Single Register to be mapped to SI":
                    gpcId = 43;
                    break;
                case "Single Indications$Read Input Register$Single Register to be mapped to SI":
                    gpcId = 45;
                    break;
                case "Analog Inputs$Read Input Register$Signed Single Register":
                    gpcId = 47;
                    break;
                case "Analog Inputs$Read Input Register$Unsigned 32 bit (msw-lsw)":
                    gpcId = 50;
                    break;
                case "Single Commands$Write Single Register$Register mapped to 16 Single Commands":
                    gpcId = 57;
                    break;
                default:
                    // Reached for any key not in the table, including a null objectType or
                    // function joined as an empty segment. The message quotes all three inputs and
                    // appends the protocol's display name, which is fetched from the protocol list
                    // under the key "SEPAM_Modbus_Master".
                    throw new System.Exception(Resource.configured + "'" + objectType + "' - '" + function + "' - '" + format + "'" + Resource.valuein + " "
                       + GlobalData.ProtocolList.getProtocolName("SEPAM_Modbus_Master") + " " + Resource.isnotdefined);
            }

            // Only codes from the cases above reach this point, so the result is always one of the
            // listed positive numbers written in decimal.
            return gpcId.ToString();
        }

        /// <summary>
        /// Returns a new list of all six object types on each call, so callers may change it
        /// without affecting later calls.
        /// </summary>
        internal static System.Collections.ArrayList GetObjectTypeList()
        {
            System.Collections.ArrayList rowDataTypeList = new System.Collections.ArrayList()
            {
                new GlobalData.ComboBoxRange(SingleIndications),
                new GlobalData.ComboBoxRange(DoubleIndications),
                new GlobalData.ComboBoxRange(AnalogInputs), 
                new GlobalData.ComboBoxRange(SingleCommands),
                new GlobalData.ComboBoxRange(DoubleCommands), 
                new GlobalData.ComboBoxRange(AnalogOutputs)
            };

            return rowDataTypeList;
        }

        /// <summary>
        /// Filters the object types by basic type; the mapping is the inverse of GetBasicType. Both
        /// digital basic types give two entries, Single and Double, and both analog ones give one.
        /// Any other basic type value falls through the switch and yields an empty list.
        /// </summary>
        internal static System.Collections.ArrayList GetObjectTypeList(GlobalData.BasicTypes basicType)
        {
            System.Collections.ArrayList rowDataTypeList = new System.Collections.ArrayList();

            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(SingleCommands));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(DoubleCommands));
                    break;
                case GlobalData.BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(AnalogInputs));
                    break;
                case GlobalData.BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(SingleIndications));
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(DoubleIndications)); 
                    break;
                case GlobalData.BasicTypes.ANALOG_OUTPUT:
                    rowDataTypeList.Add(new GlobalData.ComboBoxRange(AnalogOutputs));
                    break;
            }

            return rowDataTypeList;
        }

        /// <summary>
        /// Gives the functions allowed for one object type. For example, Single Indications allows
        /// all four read functions, while Double Indications allows only coil and discrete input
        /// reads. An unknown or null object type matches no case and returns an empty list.
        /// </summary>
        internal static System.Collections.ArrayList GetFunctionTypeList(string objectType)
        {
            System.Collections.ArrayList functionTypeList = new System.Collections.ArrayList();

            // The case labels are the constants themselves, so the comparison is an exact,
            // case-sensitive match on the display text.
            switch (objectType)
            {
                case SingleIndications:
                    functionTypeList.Add(new GlobalData.ComboBoxRange(ReadCoilStatus));
                    functionTypeList.Add(new GlobalData.ComboBoxRange(ReadDiscreteInputs));
                    functionTypeList.Add(new GlobalData.ComboBoxRange(ReadHoldingRegister));
                    functionTypeList.Add(new GlobalData.ComboBoxRange(ReadInputRegister));
                    break;
                case DoubleIndications:
                    functionTypeList.Add(new GlobalData.ComboBoxRange(ReadCoilStatus));
                    functionTypeList.Add(new GlobalData.ComboBoxRange(ReadDiscreteInputs));
                    break;
                case AnalogInputs:
                    functionTypeList.Add(new GlobalData.ComboBoxRange(ReadHoldingRegister));
                    functionTypeList.Add(new GlobalData.ComboBoxRange(ReadInputRegister));
                    break;
                case SingleCommands:
                    functionTypeList.Add(new GlobalData.ComboBoxRange(WriteSingleCoil));
                    functionTypeList.Add(new GlobalData.ComboBoxRange(WriteSingleRegister));
                    break;
                case DoubleCommands:
                    functionTypeList.Add(new GlobalData.ComboBoxRange(WriteMultipleCoils));
                    break;             
                case AnalogOutputs:
                    functionTypeList.Add(new GlobalData.ComboBoxRange(WriteSingleRegister));
                    functionTypeList.Add(new GlobalData.ComboBoxRange(WriteMultipleRegisters));
                    break;
            }

            return functionTypeList;
        }

        /// <summary>
        /// Gives the formats allowed for an object type and function pair, using the same "$" key
        /// scheme as GetGpcNumber. Pairs not listed return an empty list; for those, the caller
        /// should pass an empty format to GetGpcNumber. For example, Double Indications with Read
        /// Coil Status has no formats here and maps to code 3 there.
        /// </summary>
        internal static System.Collections.ArrayList GetFormatTypeList(string objectType, string functionType)
        {
            System.Collections.ArrayList formatTypeList = new System.Collections.ArrayList();

            string objectFunction = string.Empty;
            objectFunction = objectType + "$" + functionType;
            switch (objectFunction)
            {
                // Both register reads for Single Indications share the single register-to-SI
                // format, giving codes 43 and 45.
                case "Single Indications$Read Holding Register":
                case "Single Indications$Read Input Register":
                    formatTypeList.Add(new GlobalData.ComboBoxRange(SingleRegistertobemappedtoSI));
                    break;
                // Holding register reads for analog inputs allow all nine numeric formats, each
                // matching a code from 5 to 13 in GetGpcNumber.
                case "Analog Inputs$Read Holding Register":
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Double));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Float));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Float_lsw_msw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Signed32bit_lsw_msw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Signed32bit_msw_lsw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Unsigned32bit_lsw_msw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Unsigned32bit_msw_lsw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister)); 
                    break;
                // Input register reads offer only five formats, which map to codes 39, 40, 47, 14
                // and 50 in the order added.
                case "Analog Inputs$Read Input Register":
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Float));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Float_lsw_msw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Unsigned32bit_msw_lsw));
                    break;
                // Write Single Register for Single Commands has one format, which maps to code 57.
                // Write Single Coil has none and maps to 21.
                case "Single Commands$Write Single Register":
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Registermappedto16SingleCommands));
                    break;
                // Only the two single-register formats are offered here, giving codes 23 and 24.
                case "Analog Outputs$Write Single Register":
                    formatTypeList.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister));
                    break;
                // Write Multiple Registers allows the eight formats other than Double, each
                // mapping to a code from 25 to 30, 37 or 38.
                case "Analog Outputs$Write Multiple Registers":
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Float));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Float_lsw_msw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Signed32bit_lsw_msw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Signed32bit_msw_lsw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(SignedSingleRegister));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Unsigned32bit_lsw_msw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(Unsigned32bit_msw_lsw));
                    formatTypeList.Add(new GlobalData.ComboBoxRange(UnsignedSingleRegister));
                    break;
            }

            return formatTypeList;
        }

        /// <summary>
        /// Maps an object type to its basic type: indications become digital inputs, commands
        /// become digital outputs, and each analog type becomes its own basic type. The result is
        /// consistent with the filtered GetObjectTypeList, so an object type taken from that list
        /// maps back to the basic type that produced it.
        /// </summary>
        internal static GlobalData.BasicTypes GetBasicType(string rowDataType)
        {
            GlobalData.BasicTypes basicType;

            switch (rowDataType)
            {
                case SEPAMModbusMasterRowDataType.SingleIndications:
                case SEPAMModbusMasterRowDataType.DoubleIndications:
                    basicType = GlobalData.BasicTypes.DIGITAL_INPUT;
                    break;
                case SEPAMModbusMasterRowDataType.AnalogInputs:
                    basicType = GlobalData.BasicTypes.ANALOG_INPUT;
                    break;
                case SEPAMModbusMasterRowDataType.SingleCommands:
                case SEPAMModbusMasterRowDataType.DoubleCommands:
                    basicType = GlobalData.BasicTypes.DIGITAL_OUTPUT;
                    break;
                case SEPAMModbusMasterRowDataType.AnalogOutputs:
                    basicType = GlobalData.BasicTypes.ANALOG_OUTPUT;
                    break;               
                // Any other text throws, including null, which a string switch sends to the
                // default case. The message names the offending value and the protocol's display
                // name.
                default:
                    throw new System.Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " "
                        + GlobalData.ProtocolList.getProtocolName("SEPAM_Modbus_Master"));
            }

            return basicType;
        }

        /// <summary>
        /// Returns every function constant in one list, whatever the object type, so an entry
        /// picked here may still form a combination that GetGpcNumber rejects.
        /// </summary>
        internal static System.Collections.ArrayList GetExcelFunctionTypeList()
        {
            return new System.Collections.ArrayList()
                {
                    new GlobalData.ComboBoxRange(ReadCoilStatus),
                    new GlobalData.ComboBoxRange(ReadDiscreteInputs),
                    new GlobalData.ComboBoxRange(ReadHoldingRegister),
                    new GlobalData.ComboBoxRange(ReadInputRegister),
                    new GlobalData.ComboBoxRange(WriteSingleCoil),
                    new GlobalData.ComboBoxRange(WriteSingleRegister),
                    new GlobalData.ComboBoxRange(WriteMultipleCoils),
                    new GlobalData.ComboBoxRange(WriteMultipleRegisters),
                };
        }

        /// <summary>
        /// Returns all eleven format constants, including the two register-mapping formats that
        /// only Single Indications and Single Commands accept. The final combination is still
        /// checked only by GetGpcNumber.
        /// </summary>
        internal static System.Collections.ArrayList GetExcelFormatTypeList()
        {
            return new System.Collections.ArrayList()
                {
                    new GlobalData.ComboBoxRange(Double),
                    new GlobalData.ComboBoxRange(Float),
                    new GlobalData.ComboBoxRange(Float_lsw_msw),
                    new GlobalData.ComboBoxRange(Signed32bit_lsw_msw),
                    new GlobalData.ComboBoxRange(Signed32bit_msw_lsw),
                    new GlobalData.ComboBoxRange(SignedSingleRegister),
                    new GlobalData.ComboBoxRange(Unsigned32bit_lsw_msw),
                    new GlobalData.ComboBoxRange(Unsigned32bit_msw_lsw),
                    new GlobalData.ComboBoxRange(UnsignedSingleRegister),
                    new GlobalData.ComboBoxRange(Registermappedto16SingleCommands),
                    new GlobalData.ComboBoxRange(SingleRegistertobemappedtoSI)
                };
        }
    }
}
