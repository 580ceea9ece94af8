/*
 * Holds the ICCP type names and the translations between ICCP types, point types (Input or
 * Output), GPC number strings and BasicTypes, plus the combo-box option lists built from them.
 * GetGpcNumber turns an ICCP type and point type into a GPC string, and GetPointType and
 * GetBasicType read that string back. The list builders filter which ICCP types are offered for a
 * point type or basic type. Every member is static and no instance state is kept.
 */
using System;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class ICCPPeerRowDataType
    {
        #region ICCP Type Name

        internal const string SERVER_STATUS = "SERVER_STATUS";
        internal const string Input = "Input";
        internal const string Output = "Output";
        internal const string State = "State";
        internal const string StateQ = "StateQ";
        internal const string StateQTimeTag = "StateQTimeTag";
        internal const string StateExtended = "StateExtended";
        internal const string StateQTimeTagExtended = "StateQTimeTagExtended";
        internal const string Real = "Real";
        internal const string RealQ = "RealQ";
        internal const string RealQTimeTag = "RealQTimeTag";
        internal const string RealExtended = "RealExtended";
        internal const string RealQTimeTagExtended = "RealQTimeTagExtended";
        internal const string Discrete = "Discrete";
        internal const string DiscreteQ = "DiscreteQ";
        internal const string DiscreteQTimeTag = "DiscreteQTimeTag";
        internal const string DiscreteExtended = "DiscreteExtended";
        internal const string DiscreteQTimeTagExtended = "DiscreteQTimeTagExtended";
        internal const string Command = "Command";
        #endregion

        #region ICCP GPC
        /// <summary>
        /// Most ICCP types fix the GPC by themselves and ignore POINTTYPE: State variants give 1,
        /// Real and Discrete variants with Q, TimeTag or Extended give 2, and Command gives 9. Only
        /// plain Real and Discrete fall through to POINTTYPE, where Input gives 2, Output gives 10
        /// and anything else leaves -1. For example (Output, Real) returns "10" and (Output,
        /// StateQ) returns "1".
        /// </summary>
        internal static string GetGpcNumber(string POINTTYPE, string ICCPTYPE)
        {
            int gpcNumber = -1;

            switch (ICCPTYPE)
            {
                case State:
                case StateQ:
                case StateQTimeTag:
                case StateExtended:
                case StateQTimeTagExtended:
                    gpcNumber = 1;
                    return gpcNumber.ToString();

                case Real:
                case Discrete:
                    break;

                case RealQ:
                case RealQTimeTag:
                case RealExtended:
                case RealQTimeTagExtended:
                case DiscreteQ:
                case DiscreteQTimeTag:
                case DiscreteExtended:
                case DiscreteQTimeTagExtended:
                    gpcNumber = 2;
                    return gpcNumber.ToString();

                case Command:
                    gpcNumber = 9;
                    return gpcNumber.ToString();
                // An ICCP type outside the listed names throws, so InitICCPTagList stops at the
                // first unknown type it reads.
                default:
                    {
                        throw new Exception(Resource.configuredvaluein + " " + GlobalData.ProtocolList.getProtocolName("ICCP_Peer") + " " + Resource.isnotdefined);
                    }
            }

            if (POINTTYPE == Input)
                gpcNumber = 2;

            if (POINTTYPE == Output)
                gpcNumber = 10;

            return gpcNumber.ToString();
        }

        /// <summary>
        /// Reverses the GPC grouping: 1 and 2 are Input, 9 and 10 are Output, and any other string,
        /// including -1, gives an empty string.
        /// </summary>
        internal static string GetPointType(string Gpc)
        {
            string retVal = string.Empty;

            switch(Gpc)
            {
                case "1":
                case "2":
                    retVal = Input;
                    break;
                case "9":
                case "10":
                    retVal = Output;
                    break;
                
            }

            return retVal;
        }

        /// <summary>
        /// Maps each GPC to one basic type; combined with GetGpcNumber, (Input, StateQ) gives 1 and
        /// then DIGITAL_INPUT, while (Output, Real) gives 10 and then ANALOG_OUTPUT. Unknown
        /// strings give BasicTypes.NULL.
        /// </summary>
        internal static GlobalData.BasicTypes GetBasicType(string Gpc)
        {
            GlobalData.BasicTypes retVal;

            switch (Gpc)
            {
                case "1":
                    retVal = GlobalData.BasicTypes.DIGITAL_INPUT;
                    break;
                case "2":
                    retVal = GlobalData.BasicTypes.ANALOG_INPUT;
                    break;
                case "9":
                    retVal = GlobalData.BasicTypes.DIGITAL_OUTPUT;
                    break;
                case "10":
                    retVal = GlobalData.BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    retVal = GlobalData.BasicTypes.NULL;
                    break;
            }

            return retVal;
        }
        #endregion

        #region ICCP TYPES DICTIONARY
        /// <summary>
        /// Output is always offered; Input is added first and only for a master, so the list is
        /// either [Input, Output] or [Output].
        /// </summary>
        internal static ArrayList GetPOINTTYPEList(bool isMaster)
        {
            ArrayList retVal = new ArrayList();

            if (isMaster)
                retVal.Add(new ComboBoxRange(Input));

            retVal.Add(new ComboBoxRange(Output));

            return retVal;
        }

        /// <summary>
        /// Returns the single option matching the direction of the basic type, or an empty list for
        /// a basic type that is neither an input nor an output.
        /// </summary>
        internal static ArrayList GetPOINTTYPEList(GlobalData.BasicTypes basicType)
        {
            ArrayList retVal = new ArrayList();

            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_INPUT:
                case GlobalData.BasicTypes.ANALOG_INPUT:
                    retVal.Add(new ComboBoxRange(Input));
                    break;
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                case GlobalData.BasicTypes.ANALOG_OUTPUT:
                    retVal.Add(new ComboBoxRange(Output));
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Input offers all 15 state, real and discrete variants; Output offers only Real, Discrete
        /// and Command; any other string gives an empty list.
        /// </summary>
        internal static ArrayList GetICCPTYPEList(string POINTTYPE)
        {
            ArrayList retVal = new ArrayList();

            switch(POINTTYPE)
            {
                case Input:
                    retVal.Add(new ComboBoxRange(State));
                    retVal.Add(new ComboBoxRange(StateQ));
                    retVal.Add(new ComboBoxRange(StateQTimeTag));
                    retVal.Add(new ComboBoxRange(StateExtended));
                    retVal.Add(new ComboBoxRange(StateQTimeTagExtended));
                    retVal.Add(new ComboBoxRange(Real));
                    retVal.Add(new ComboBoxRange(RealQ));
                    retVal.Add(new ComboBoxRange(RealQTimeTag));
                    retVal.Add(new ComboBoxRange(RealExtended));
                    retVal.Add(new ComboBoxRange(RealQTimeTagExtended));
                    retVal.Add(new ComboBoxRange(Discrete));
                    retVal.Add(new ComboBoxRange(DiscreteQ));
                    retVal.Add(new ComboBoxRange(DiscreteQTimeTag));
                    retVal.Add(new ComboBoxRange(DiscreteExtended));
                    retVal.Add(new ComboBoxRange(DiscreteQTimeTagExtended));
                    break;

                case Output:
                    retVal.Add(new ComboBoxRange(Real));
                    retVal.Add(new ComboBoxRange(Discrete));
                    retVal.Add(new ComboBoxRange(Command));
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Analog input gets the 10 Real and Discrete variants, digital input the 5 State variants,
        /// analog output Real and Discrete, digital output Command, and anything else nothing.
        /// ICCPPeerServerStation chooses its default by position in this list, so index 2 means
        /// RealQTimeTag for analog input and StateQTimeTag for digital input; reordering entries
        /// changes those defaults.
        /// </summary>
        internal static ArrayList GetICCPTYPEList(GlobalData.BasicTypes basicType)
        {
            ArrayList retVal = new ArrayList();
            switch (basicType)
            {
                case GlobalData.BasicTypes.ANALOG_INPUT:
                    retVal.Add(new ComboBoxRange(Real));
                    retVal.Add(new ComboBoxRange(RealQ));
                    retVal.Add(new ComboBoxRange(RealQTimeTag));
                    retVal.Add(new ComboBoxRange(RealExtended));
                    retVal.Add(new ComboBoxRange(RealQTimeTagExtended));
                    retVal.Add(new ComboBoxRange(Discrete));
                    retVal.Add(new ComboBoxRange(DiscreteQ));
                    retVal.Add(new ComboBoxRange(DiscreteQTimeTag));
                    retVal.Add(new ComboBoxRange(DiscreteExtended));
                    retVal.Add(new ComboBoxRange(DiscreteQTimeTagExtended));
                    break;

                case GlobalData.BasicTypes.DIGITAL_INPUT:
                    retVal.Add(new ComboBoxRange(State));
                    retVal.Add(new ComboBoxRange(StateQ));
                    retVal.Add(new ComboBoxRange(StateQTimeTag));
                    retVal.Add(new ComboBoxRange(StateExtended));
                    retVal.Add(new ComboBoxRange(StateQTimeTagExtended));
                    break;

                case GlobalData.BasicTypes.ANALOG_OUTPUT:
                    retVal.Add(new ComboBoxRange(Real));
                    retVal.Add(new ComboBoxRange(Discrete));
                    break;

                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                    retVal.Add(new ComboBoxRange(Command));
                    break;
            }

            return retVal;
        }
        #endregion
    }
}
