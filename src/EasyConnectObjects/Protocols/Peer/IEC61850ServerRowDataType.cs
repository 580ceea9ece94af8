/*
 * Classifies IEC 61850 MMS tag references into GPC numbers, turns those numbers into BasicTypes,
 * and offers GGIO data type labels for each type. GetGpcNumber reads the last two "/" segments of
 * a tag and returns a numeric code as a string. GetBasicType takes that string, and
 * GetAutoMapDataTypeList takes the resulting type. Chained together, they map a tag to the combo
 * box entries it can be auto-mapped to. No state is shared; every member is static apart from an
 * empty constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;

using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    #region IEC61850ServerRowDataType

    class IEC61850ServerRowDataType
    {

        /// <summary>
        /// Default constructor of IEC61850ServerRowDataType 
        /// </summary>
        public IEC61850ServerRowDataType()
        {
        }

        /// <summary>
        /// Combo box labels, two for each of the four input/output categories that
        /// GetAutoMapDataTypeList fills.
        /// </summary>
        internal const string BinaryInputGGIOInd = "Binary Input - GGIO:Ind";
        internal const string BinaryInputGGIOAlm = "Binary Input - GGIO:Alm";
        internal const string AnalogInputGGIOAnIn = "Analog Input - GGIO:AnIn";
        internal const string AnalogInputGGIOIntIn = "Analog Input - GGIO:IntIn";
        internal const string BinaryOutputGGIODPCSO = "Binary Output - GGIO:DPCSO";
        internal const string BinaryOutputGGIOSPCSO = "Binary Output - GGIO:SPCSO";
        internal const string AnalogOutputGGIOISCSO = "Analog Output - GGIO:ISCSO";
        internal const string AnalogOutputGGIOAnOut = "Analog Output - GGIO:AnOut";

        /// <summary>
        /// To get the GPC no for a given ICD MMS tag
        /// </summary>
        /// <param name="mmsTag"> ICD-MMS Tag</param>
        /// <returns>GPC no</returns>
        internal static string GetGpcNumber(string mmsTag)
        {
            // Stays -1 when the tag shape or type matches no rule below, and is then returned as
            // "-1".
            int gpcNo = -1;
            string tagRef = mmsTag;
            string[] stringSeparators = new string[] { "/" };
            // The tag must split into exactly four "/" segments. Segment 2 is the '$'-separated
            // variable name and segment 3 is the type token, which is upper-cased so the
            // comparisons ignore case.
            string[] ladAndName = tagRef.Split(stringSeparators, StringSplitOptions.None);
            if (ladAndName.Length == 4)
            {
                string name = ladAndName[2];
                string fc = ladAndName[3].ToUpper();
                string variableName = name;

                char[] chars = new char[1];
                chars[0] = '$';

                // For example "A/B/GGIO1$ST$Ind1$stVal/BOOLEAN" gives the parts GGIO1, ST, Ind1
                // and stVal. The functional constraint is "ST", so the result is 1.
                string[] nameParts = variableName.Split(chars);

                // At least three '$' parts are needed, so a name such as "GGIO1$ST" leaves the
                // result at -1.
                if (nameParts.Length > 2)
                {
                    string functionalFc = nameParts[1];

                    #region check data type assignment 

                    if (fc == "BOOLEAN" || fc == "BSTRING2" || fc == "DBPOS" || fc == "TCMD" || fc == "CHECK")
                    {
                        
                        // These two tests exclude each other because functionalFc holds one value.
                        // A boolean under CO only counts as an output when the name has an
                        // $Oper$ctlVal, setMag or setAng element; otherwise it stays -1.
                        if (functionalFc == "ST" || functionalFc == "MX")
                        {
                            gpcNo = 1; //digital input
                        }
                        if (functionalFc == "SV" ||
                            ((functionalFc == "CO") &&
                            (name.Contains("$Oper$ctlVal") || name.Contains("$Oper$setMag") || name.Contains("$Oper$setAng"))))
                        {
                            gpcNo = 9; //digital output
                        }
                    }
                    else if ((fc == "INT8") || (fc == "INT16") || (fc == "INT32") || (fc == "INT8U") || (fc == "INT16U") || (fc == "INT32U")
                        || (fc == "FLOAT32") || (fc == "FLOAT64") || (fc == "ENUM"))
                    {
                        // The numeric branch works like the boolean one. It also accepts SP with
                        // the same $Oper$ elements as an output, so for example
                        // "GGIO1$SP$x$Oper$setMag" with FLOAT32 yields 10.
                        if (functionalFc == "ST" || functionalFc == "MX")
                        {
                            gpcNo = 2; //analog input
                        }
                        if (functionalFc == "SV" ||
                            ((functionalFc == "CO") &&
                            (name.Contains("$Oper$ctlVal") || name.Contains("$Oper$setMag") || name.Contains("$Oper$setAng"))) ||
                            ((functionalFc == "SP") &&
                            (name.Contains("$Oper$ctlVal") || name.Contains("$Oper$setMag") || name.Contains("$Oper$setAng"))))
                        {
                            gpcNo = 10; //analog output
                        }
                    }
                    else if (fc.Contains("VISSTRING"))
                    {
                        // Contains matches any type token with VISSTRING in it, such as
                        // VISSTRING255, and the functional constraint is not checked here.
                        gpcNo = 7;//string
                    }
                    #endregion check data type assignment 
                }
            }

            // Returned as text because GetBasicType switches on the string value.
            return gpcNo.ToString();
        }
        /// <summary>
        /// To get the data type to be set depending upon the GPC no
        /// </summary>
        /// <param name="gpcNo">GPC no</param>
        /// <returns>Data type assigned depending upon the gpc no</returns>
        internal static BasicTypes GetBasicType(string gpcNo)
        {
            BasicTypes gpcType;
            // Of these cases GetGpcNumber produces only "1", "2", "7", "9" and "10"; "3" has to
            // come from another caller.
            switch (gpcNo)
            {
                case "1":
                    gpcType = BasicTypes.DIGITAL_INPUT;
                    break;

                case "2":
                    gpcType = BasicTypes.ANALOG_INPUT;
                    break;                

                case "3":
                    gpcType = BasicTypes.COUNTERS;
                    break;

                case "7":
                    gpcType = BasicTypes.STRING;
                    break;

                case "9":
                    gpcType = BasicTypes.DIGITAL_OUTPUT;
                    break;

                case "10":
                    gpcType = BasicTypes.ANALOG_OUTPUT;
                    break;

               // "-1" and any unknown number land here, so an unclassified tag is treated as a
               // digital input.
               default:
                    {
                        gpcType = BasicTypes.DIGITAL_INPUT;
                        break;
                    }
            }
            return gpcType;
        }
        /// <summary>
        /// To get the list of data types that can be set for the specific gpc no
        /// </summary>
        /// <param name="basicType">Gpc No</param>
        /// <returns>List of data types that can be assigned for the specific gpc no</returns>
        internal static ArrayList GetAutoMapDataTypeList(BasicTypes basicType)
        {
            ArrayList lstDataType = new ArrayList();

            // COUNTERS, STRING and any other type have no case and get an empty list back.
            switch (basicType)
            {
                case BasicTypes.DIGITAL_OUTPUT:
                    lstDataType.Add(new ComboBoxRange(BinaryOutputGGIODPCSO));
                    lstDataType.Add(new ComboBoxRange(BinaryOutputGGIOSPCSO));
                    break;

                case BasicTypes.ANALOG_INPUT:
                    lstDataType.Add(new ComboBoxRange(AnalogInputGGIOAnIn));
                    lstDataType.Add(new ComboBoxRange(AnalogInputGGIOIntIn));
                    break;                

                case BasicTypes.DIGITAL_INPUT:
                    lstDataType.Add(new ComboBoxRange(BinaryInputGGIOInd));
                    lstDataType.Add(new ComboBoxRange(BinaryInputGGIOAlm));
                    break;

                case BasicTypes.ANALOG_OUTPUT:
                    lstDataType.Add(new ComboBoxRange(AnalogOutputGGIOISCSO));
                    lstDataType.Add(new ComboBoxRange(AnalogOutputGGIOAnOut));
                    break;
            }

            return lstDataType;
        }
    }

    #endregion IEC61850ServerRowDataType
}
