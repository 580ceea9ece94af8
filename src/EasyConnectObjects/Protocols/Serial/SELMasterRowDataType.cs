/*
 * Turns the SEL master configuration choices (message type, data type, data format and tag name)
 * into the values the configuration screens and tag mapping use. These are combo box lists of
 * message types and data types, a numeric code string for each message type and format
 * combination, a basic I/O type, the allowed logic target types, and a Read or Write attribute.
 * The string constants serve both as combo box display text and as the keys the lookup methods
 * compare against, so editing one changes what the switches and equality checks match.
 * GetBasicType returns a BasicTypes value of the kind the last two methods take.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SQLite;
using EasyConnect.GlobalData;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SELMasterRowDataType
    {

        internal const string Digital = "Digital";
        internal const string Analog = "Analog";
        internal const string String = "String";
        internal const string FileTransfer = "FileTransfer";
        internal const string SelFile = "SelFile";
        internal const string Fast_Operate = "Fast Operate";
        internal const string Send_Request_Counter = "SentRequestCounter";
        internal const string Failed_Response_Counter = "FailedResponseCounter";
        internal const string Integer = "Integer";
        internal const string Byte_IEEEFPS_4 = "4 byte IEEEFPS";
        internal const string Byte_IEEEFPS_8 = "8 byte IEEEFPS";
        internal const string Byte_with_TimeStamp_8 = "8 byte with Time Stamp";
        internal const string Magnitude = "Magnitude";
        internal const string Angle = "Angle";
        internal const string Diagnostic = "Diagnostic";
        internal const string FileIndicator = "FileIndicator";
        internal const string FileUploadTrigger = "FileUploadTrigger";
        internal const string Regular = "Regular";
        internal const string Demand = "Demand";
        internal const string Peak = "Peak";
        internal const string Standard = "Standard";
        internal const string Extended = "Extended";
        internal const string No_Match = "No Match";
        internal const string A5D1 = "A5D1";
        internal const string A5D2 = "A5D2";
        internal const string A5D3 = "A5D3";
        internal const string A5CE = "A5CE";
        internal const string A5CF = "A5CF";


        #region GetGpcNumber

        /// <summary>
        /// Builds one lookup key from the inputs and maps it to a code from 1 to 11. Analog uses
        /// the data format, Digital uses the data type itself, and Fast Operate or SelFile message
        /// types override both. For example, Regular with Analog and format "4 byte IEEEFPS :
        /// Angle" matches that exact case and returns "5".
        /// </summary>
        internal static string GetGpcNumber(string messageType, string dataType, string dataFormat)
        {
            string refString = string.Empty;
            int gpcNumber = -1;

            if (dataType.Equals(Analog))
            {
                refString = dataFormat;
            }
            if (dataType.Equals(Digital))
            {
                refString = dataType;
            }
            // This check runs last on purpose, so the message type wins over any key set from the
            // data type.
            if (messageType.Equals(Fast_Operate) || messageType.Equals(SelFile))
            {
                refString = messageType;
            }

            // If no branch above set the key, it stays empty, matches no case and reaches the
            // throwing default.
            switch (refString)
            {

                case Digital:
                    gpcNumber = 1;
                    break;
                // Analog formats are matched as "<format> : Magnitude" or "<format> : Angle",
                // built from the constants. The separator must match the incoming format text
                // exactly, including the spaces.
                case Integer + " : " + Magnitude:
                    gpcNumber = 2;
                    break;
                case Integer + " : " + Angle:
                    gpcNumber = 3;
                    break;
                // A bare format with no suffix gets the same code as its Magnitude form. The
                // Integer format has no bare case, so plain "Integer" throws.
                case Byte_IEEEFPS_4:
                case Byte_IEEEFPS_4 + " : " + Magnitude:
                    gpcNumber = 4;
                    break;
                case Byte_IEEEFPS_4 + " : " + Angle:
                    gpcNumber = 5;
                    break;
                case Byte_IEEEFPS_8:
                case Byte_IEEEFPS_8 + " : " + Magnitude:
                    gpcNumber = 6;
                    break;
                case Byte_IEEEFPS_8 + " : " + Angle:
                    gpcNumber = 7;
                    break;
                case Byte_with_TimeStamp_8:
                case Byte_with_TimeStamp_8 + " : " + Magnitude:
                    gpcNumber = 8;
                    break;
                case Byte_with_TimeStamp_8 + " : " + Angle:
                    gpcNumber = 9;
                    break;
                case Fast_Operate:
                    gpcNumber = 10;
                    break;
                case SelFile:
                    gpcNumber = 11;
                    break;
                // Any unmatched combination throws here instead of returning a code, so callers
                // get an exception rather than -1.
                default:
                    throw new Exception(Resource.configuredvaluefor + " " + ProtocolList.getProtocolName("SEL_Master") + " " + Resource.isnotdefined);
            }

            // The code is returned as text, so callers compare or store it as a string.
            return gpcNumber.ToString();
        }

        #endregion

        /// <summary>
        /// Regular, Demand and Peak offer Analog and Digital, and SelFile offers only String. Fast
        /// Operate or any other value returns an empty list.
        /// </summary>
        internal static ArrayList GetDataTypeList(string MSGTYPE)
        {
            ArrayList dataTypeList = new ArrayList();
            switch (MSGTYPE)
            {
                case Regular:
                case Demand:
                case Peak:
                    dataTypeList.Add(new ComboBoxRange(Analog));
                    dataTypeList.Add(new ComboBoxRange(Digital));
                    break;
                case SelFile:
                    dataTypeList.Add(new ComboBoxRange(String));
                    break;
            }
            return dataTypeList;
        }

        /// <summary>
        /// Each entry pairs a message type name with its numeric code string. There are no entries
        /// for 4 or 5. SelFile with code 7 is offered only when file transfer is enabled.
        /// </summary>
        internal static ArrayList GetMSGTYPEList(Boolean isFileTransfer)
        {
            ArrayList msgList = new ArrayList();
            msgList.Add(new ComboBoxRange(Regular, "1"));
            msgList.Add(new ComboBoxRange(Demand, "2"));
            msgList.Add(new ComboBoxRange(Peak, "3"));
            msgList.Add(new ComboBoxRange(Fast_Operate, "6"));
            if(isFileTransfer) msgList.Add(new ComboBoxRange(SelFile, "7"));
            return msgList;
        }


        /// <summary>
        /// MSGTYPE DATATYPE OPERATOR TAGNAME Action
        /// Regular Analog   Magnitude     Read
        /// Regular Analog   Angle         Read
        /// Regular Digital  Diagnostic    Read
        /// Regular Digital  FileIndicator Write
        /// Demand  Analog   Magnitude     Read
        /// Demand  Analog   Angle         Read
        /// Peak    Analog   Magnitude     Read
        /// Peak    Analog   Angle         Read
        /// Fast Operate  DIGITAL  DIGITAL  OUTPUT
        /// SelFileTransfer STRING STRING OUTPUT
        /// </summary>
        internal static BasicTypes GetBasicType(string messageType, string dataType, string tagName)
        {
            // Stays NULL for unknown message types, and for Regular, Demand or Peak when the data
            // type is neither Analog nor Digital.
            BasicTypes basicType = BasicTypes.NULL;
            if (messageType.Equals(Regular) || messageType.Equals(Demand) || messageType.Equals(Peak))
            {
                if (dataType.Equals(Analog))
                {
                    basicType = BasicTypes.ANALOG_INPUT;
                }
                else if (dataType.Equals(Digital))
                {
                    // Under a Digital data type, only the FileIndicator tag is treated as an
                    // output. Every other digital tag, such as Diagnostic, is an input.
                    if (tagName.Equals(FileIndicator))
                    {
                        basicType = BasicTypes.DIGITAL_OUTPUT;
                    }
                    else
                    {
                        basicType = BasicTypes.DIGITAL_INPUT;
                    }
                }
            }
            else if (messageType.Equals(Fast_Operate))
            {
                // Fast Operate always maps to a digital output, whatever the data type or tag
                // name.
                basicType = BasicTypes.DIGITAL_OUTPUT;
            }
            else if (messageType.Equals(SelFile))
            {
                // SelFile maps to STRING. The two logic methods below have no case for STRING, so
                // it gets an empty target list and a null attribute.
                basicType = BasicTypes.STRING;
            }
            else basicType = BasicTypes.NULL;
            
            return basicType;
        }

        /// <summary>
        /// DIGITAL INPUT ==> BOOL,
        /// DIGITAL OUTPUT ==> BOOL,
        /// ANALOG INPUT ==> REAL, DWORD, DINT, WORD, USINT, BYTE, UINT, SINT, LREAL, ULINT, LINT, INT, UDINT,LWORD
        /// ANALOG OUTPUT ==> REAL, DWORD, DINT, WORD, USINT, BYTE, UINT, SINT, LREAL, ULINT, LINT, INT, UDINT,LWORD
        /// </summary>
        internal static ArrayList GetLogicTargetDataTypeList(BasicTypes basicType)
        {
            ArrayList targetDataTypeList = new ArrayList();
            // Input and output share one list per kind, so direction does not change the target
            // types offered.
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.DIGITAL_OUTPUT:
                    targetDataTypeList.Add(new ComboBoxRange("BOOL"));
                    break;

                case BasicTypes.ANALOG_INPUT:
                case BasicTypes.ANALOG_OUTPUT:
                    // Listed in alphabetical order, not in the order given in the summary above.
                    targetDataTypeList.Add(new ComboBoxRange("BYTE"));
                    targetDataTypeList.Add(new ComboBoxRange("DINT"));
                    targetDataTypeList.Add(new ComboBoxRange("DWORD"));
                    targetDataTypeList.Add(new ComboBoxRange("INT"));
                    targetDataTypeList.Add(new ComboBoxRange("LINT"));
                    targetDataTypeList.Add(new ComboBoxRange("LREAL"));
                    targetDataTypeList.Add(new ComboBoxRange("LWORD"));
                    targetDataTypeList.Add(new ComboBoxRange("REAL"));
                    targetDataTypeList.Add(new ComboBoxRange("SINT"));
                    targetDataTypeList.Add(new ComboBoxRange("UDINT"));
                    targetDataTypeList.Add(new ComboBoxRange("UINT"));
                    targetDataTypeList.Add(new ComboBoxRange("ULINT"));
                    targetDataTypeList.Add(new ComboBoxRange("USINT"));
                    targetDataTypeList.Add(new ComboBoxRange("WORD"));

                    break;
                // Types other than digital and analog, for example STRING or NULL, return an empty
                // list rather than null.
                default:
                    break;
            }
            return targetDataTypeList;
        }

        internal static String GetLogicAttributeValue(BasicTypes basicType)
        {
            // Remains null for any type without a case, so callers must handle a null attribute
            // for STRING or NULL.
            String logicAttribute = null;
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                case BasicTypes.ANALOG_INPUT:
                    // Inputs of either kind are Read, matching the Read actions in the
                    // GetBasicType table.
                    logicAttribute = "Read";
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                case BasicTypes.ANALOG_OUTPUT:
                    // Outputs, such as the FileIndicator and Fast Operate points, are Write.
                    logicAttribute = "Write";
                    break;
                default:
                    break;
            }
            return logicAttribute;
        }
    }
}
