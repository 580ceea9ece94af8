/*
 * Builds the choice lists and type lookups used to set up rows for the Zigbee_SEP_Master protocol,
 * all from fixed string constants and with no stored state. GetRowAttributeSetIdList turns a
 * cluster id into attribute set names, and GetAttributeList turns a set name into its attribute
 * names. GetGpcNumber maps an attribute name to a gpc number held as a decimal string. GetType and
 * GetBasicType turn that number into a data type label and a BasicTypes category.
 * GetCompatibleAttribute rewrites some descriptive tamper event names to the Tamper constants and
 * returns any other name as it was.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using EasyConnect;
    using EasyConnect.GlobalData;
    using System;
    using System.Collections;

    /// <summary>
    /// The constants below are both the text put into each ComboBoxRange and the case labels the
    /// lookups match on, so editing one constant's text changes which inputs every switch that uses
    /// it accepts.
    /// </summary>
    internal class ZigbeeSEPMasterRowDataType
    {
        //*******  AttributeSetIdentifier  ***************//

        internal const String MeterInformation  = "Meter Information";
        internal const String CumulativeActiveEnergy = "Cumulative Active Energy";
        internal const String MaximumDemand   = "Maximum Demand";
        /// <summary>
        /// BillingHistory is both a set and that set's only attribute, and GetGpcNumber maps it to
        /// 6, a Queue and COMPOSITE_INPUT.
        /// </summary>
        internal const String BillingHistory = "Billing History";
        internal const String TamperInformation = "Tamper Informations";
        internal const String TimeZonewiseActiveEnergy = "Time Zone wise Active Energy";
        internal const String TimeZonewiseMaximumDemand = "Time Zone wise Maximum Demand";
        internal const String ReadingInformationSet = "Reading Information Set";
        internal const String MeterStatus = "Meter Status";
        internal const String Formatting = "Formatting";
        /// <summary>
        /// LoadProfile and PowerOnOff also serve as a set and its single attribute; GetGpcNumber
        /// maps them to 13 and 14, both Queue and COMPOSITE_INPUT.
        /// </summary>
        internal const String LoadProfile = "Load Profile";
        internal const String PowerOnOff = "Power On/Off";

        //****** Attribute *************************************//
        internal const String SerialNumber = "Serial Number";
        internal const String MeterTime = "Meter Time";
        internal const String MakeCode = "Make Code";
        internal const String MeterInformationUpdate = "Meter Information Update";

        internal const String CumulativeActiveEnergyOfCurrentMonth = "Cumulative Active Energy Of Current Month";

        internal const String MaximumDemandOfCurrentMonth = "Maximum Demand Of Current Month";
        internal const String MaximumDemandOfCurrentMonthTimestamp = "Maximum Demand Of Current Month Timestamp";

        /// <summary>
        /// Fourteen of these map to gpc 8 (Queue); Tamper9 alone maps to 3 (UTC Time), alongside
        /// the timestamp attributes.
        /// </summary>
        internal const String Tamper1 = "Tamper 1";
        internal const String Tamper2 = "Tamper 2";
        internal const String Tamper3 = "Tamper 3";
        internal const String Tamper4 = "Tamper 4";
        internal const String Tamper5 = "Tamper 5";
        internal const String Tamper6 = "Tamper 6";
        internal const String Tamper7 = "Tamper 7";
        internal const String Tamper8 = "Tamper 8";
        internal const String Tamper9 = "Tamper 9";
        internal const String Tamper10 = "Tamper 10";
        internal const String Tamper11 = "Tamper 11";
        internal const String Tamper12 = "Tamper 12";
        internal const String Tamper13 = "Tamper 13";
        internal const String Tamper14 = "Tamper 14";
        internal const String Tamper15 = "Tamper 15";

        internal const String TZ1ActiveEnergy = "TZ1 Active Energy";
        internal const String TZ2ActiveEnergy = "TZ2 Active Energy";
        internal const String TZ3ActiveEnergy = "TZ3 Active Energy";
        internal const String TZ4ActiveEnergy = "TZ4 Active Energy";

        internal const String TZ1MaximumDemand = "TZ1 Maximum Demand";
        internal const String TZ1MaximumDemandTimestamp = "TZ1 Maximum Demand Timestamp";
        internal const String TZ2MaximumDemand = "TZ2 Maximum Demand";
        internal const String TZ2MaximumDemandTimestamp = "TZ2 Maximum Demand Timestamp";
        internal const String TZ3MaximumDemand = "TZ3 Maximum Demand";
        internal const String TZ3MaximumDemandTimestamp = "TZ3 Maximum Demand Timestamp";
        internal const String TZ4MaximumDemand = "TZ4 Maximum Demand";
        internal const String TZ4MaximumDemandTimestamp = "TZ4 Maximum Demand Timestamp";

        internal const String CurrentSummationDelivered = "Current Summation Delivered";

        internal const String Status = "Status";
        internal const String UnitofMeasure = "Unit of Measure";
        internal const String SummationFormatting = "Summation Formatting";
        internal const String MeteringDeviceType = "Metering Device Type";


        /// <summary>
        /// Data type labels; GetType returns one of these for each gpc number it knows.
        /// </summary>
        internal const String CharacterString_5Bytes = "Character String 5 Bytes";
        internal const String CharacterString_8Bytes = "Character String 8 Bytes";
        internal const String CharacterString_8Bits = "CharacterString 8 Bits";
        internal const String UnsignedInt32Bit = "Unsigned Int 32Bit";
        internal const String UnsignedInt16Bit = "Unsigned Int 16Bit";
        internal const String UnsignedInt48Bit = "Unsigned Int 48Bit";
        internal const String UTCTime = "UTC Time";
        internal const String Queue = "Queue";


        /// <summary>
        /// Matches the cluster id as an exact decimal string: "64512" yields nine sets, "1794"
        /// yields three, and any other value, null included, matches no case and yields an empty
        /// list.
        /// </summary>
        internal static ArrayList GetRowAttributeSetIdList(String ClId)
        {
            // A new list is built on each call, so a caller may change it without affecting later
            // calls.
            ArrayList attributeSetIdList = new ArrayList();
            switch (ClId)
            {
                case "64512":
                    attributeSetIdList.Add(new ComboBoxRange(MeterInformation));
                    attributeSetIdList.Add(new ComboBoxRange(CumulativeActiveEnergy));
                    attributeSetIdList.Add(new ComboBoxRange(MaximumDemand));
                    attributeSetIdList.Add(new ComboBoxRange(BillingHistory));
                    attributeSetIdList.Add(new ComboBoxRange(TamperInformation));
                    attributeSetIdList.Add(new ComboBoxRange(TimeZonewiseActiveEnergy));
                    attributeSetIdList.Add(new ComboBoxRange(TimeZonewiseMaximumDemand));
                    attributeSetIdList.Add(new ComboBoxRange(LoadProfile));
                    attributeSetIdList.Add(new ComboBoxRange(PowerOnOff));
                    break;
                case "1794":
                    attributeSetIdList.Add(new ComboBoxRange(ReadingInformationSet));
                    attributeSetIdList.Add(new ComboBoxRange(MeterStatus));
                    attributeSetIdList.Add(new ComboBoxRange(Formatting));
                    break;
            }
            return attributeSetIdList;
        }

        /// <summary>
        /// An unknown set name or null matches no case and returns an empty list; for example,
        /// TimeZonewiseMaximumDemand yields eight items that alternate value and timestamp for TZ1
        /// through TZ4.
        /// </summary>
        internal static ArrayList GetAttributeList(String AttributeSetId)
        {
            ArrayList attributeList = new ArrayList();
            switch (AttributeSetId)
            {
                case MeterInformation:
                    attributeList.Add(new ComboBoxRange(SerialNumber));
                    attributeList.Add(new ComboBoxRange(MakeCode));
                    attributeList.Add(new ComboBoxRange(MeterTime));
                    attributeList.Add(new ComboBoxRange(MeterInformationUpdate));
                    break;

                case CumulativeActiveEnergy:
                    attributeList.Add(new ComboBoxRange(CumulativeActiveEnergyOfCurrentMonth));
                    break;

                case MaximumDemand:
                    attributeList.Add(new ComboBoxRange(MaximumDemandOfCurrentMonth));
                    attributeList.Add(new ComboBoxRange(MaximumDemandOfCurrentMonthTimestamp));
                    break;

                // The set name is reused as its own single attribute, and GetGpcNumber has a case
                // for that name.
                case BillingHistory:
                    attributeList.Add(new ComboBoxRange(BillingHistory));
                    break;


                case TamperInformation:
                    attributeList.Add(new ComboBoxRange(Tamper1));
                    attributeList.Add(new ComboBoxRange(Tamper2));
                    attributeList.Add(new ComboBoxRange(Tamper3));
                    attributeList.Add(new ComboBoxRange(Tamper4));
                    attributeList.Add(new ComboBoxRange(Tamper5));
                    attributeList.Add(new ComboBoxRange(Tamper6));
                    attributeList.Add(new ComboBoxRange(Tamper7));
                    attributeList.Add(new ComboBoxRange(Tamper8));
                    attributeList.Add(new ComboBoxRange(Tamper9));
                    attributeList.Add(new ComboBoxRange(Tamper10));
                    attributeList.Add(new ComboBoxRange(Tamper11));
                    attributeList.Add(new ComboBoxRange(Tamper12));
                    attributeList.Add(new ComboBoxRange(Tamper13));
                    attributeList.Add(new ComboBoxRange(Tamper14));
                    attributeList.Add(new ComboBoxRange(Tamper15));
                    break;

                case TimeZonewiseActiveEnergy:
                    attributeList.Add(new ComboBoxRange(TZ1ActiveEnergy));
                    attributeList.Add(new ComboBoxRange(TZ2ActiveEnergy));
                    attributeList.Add(new ComboBoxRange(TZ3ActiveEnergy));
                    attributeList.Add(new ComboBoxRange(TZ4ActiveEnergy));
                    break;

                case TimeZonewiseMaximumDemand:
                    attributeList.Add(new ComboBoxRange(TZ1MaximumDemand));
                    attributeList.Add(new ComboBoxRange(TZ1MaximumDemandTimestamp));
                    attributeList.Add(new ComboBoxRange(TZ2MaximumDemand));
                    attributeList.Add(new ComboBoxRange(TZ2MaximumDemandTimestamp));
                    attributeList.Add(new ComboBoxRange(TZ3MaximumDemand));
                    attributeList.Add(new ComboBoxRange(TZ3MaximumDemandTimestamp));
                    attributeList.Add(new ComboBoxRange(TZ4MaximumDemand));
                    attributeList.Add(new ComboBoxRange(TZ4MaximumDemandTimestamp));
                    break;

                // The "1794" sets (ReadingInformationSet, MeterStatus, Formatting) list attributes
                // that GetGpcNumber maps to 9 and 10.
                case ReadingInformationSet:
                    attributeList.Add(new ComboBoxRange(CurrentSummationDelivered));
                    break;

                case MeterStatus:
                    attributeList.Add(new ComboBoxRange(Status));
                    break;

                case Formatting:
                    attributeList.Add(new ComboBoxRange(UnitofMeasure));
                    attributeList.Add(new ComboBoxRange(SummationFormatting));
                    attributeList.Add(new ComboBoxRange(MeteringDeviceType));
                    break;
                case LoadProfile:
                    attributeList.Add(new ComboBoxRange(LoadProfile));
                    break;
                case PowerOnOff:
                    attributeList.Add(new ComboBoxRange(PowerOnOff));
                    break;

            }
            return attributeList;
        }

        /// <summary>
        /// Maps a gpc number to its BasicTypes category. For example, "9" gives ANALOG_INPUT, and
        /// GetType gives the label UnsignedInt48Bit for the same number.
        /// </summary>
        internal static BasicTypes GetBasicType(String gpcno)
        {
            BasicTypes basicType;

            // GetType runs before the switch and throws for any number it has no case for, so an
            // unknown number fails with GetType's message; the label it returns is used only in
            // this method's own error text.
            String type = GetType(gpcno);
            // Numbers 1 to 3 are STRING, 4, 5, 9 and 10 are ANALOG_INPUT, the Queue numbers 6, 7,
            // 8, 13 and 14 are COMPOSITE_INPUT, 11 is STRING_OUTPUT and 12 is DIGITAL_INPUT.
            switch (gpcno)
            {
                case "1":
                case "2":
                case "3":
                    basicType = BasicTypes.STRING;
                    break;
                case "4":
                case "5":
                // Number 10 is an 8-byte character string in GetType but is placed under
                // ANALOG_INPUT here.
                case "9":
                case "10":
                    basicType = BasicTypes.ANALOG_INPUT;
                    break;
                case "6":
                case "7":
                case "8":
                case "13":
                case "14":
                    basicType = BasicTypes.COMPOSITE_INPUT;
                    break;
                case "11":
                    basicType = BasicTypes.STRING_OUTPUT;
                    break;
                case "12":
                    basicType = BasicTypes.DIGITAL_INPUT;
                    break;
                default:
                    throw new Exception(Resource.foundnobasictypefor + ": " + type + " " + Resource.in1 + " " + ProtocolList.getProtocolName("Zigbee_SEP_Master"));
            }
            return basicType;
        }

        /// <summary>
        /// Matches the gpc number as an exact string, so a value such as "03" or " 3" falls to
        /// default and throws; for example, "13" returns Queue.
        /// </summary>
        internal static String GetType(String gpcno)
        {
            String type;

            switch (gpcno)
            {
                // Numbers 1, 10, 11 and 12 share the 8-byte character string label, although
                // GetBasicType gives them four different categories.
                case "1":
                case "10":
                case "11":
                case "12":
                    type = CharacterString_8Bytes;
                    break;
                case "2":
                    type = CharacterString_5Bytes;
                    break;
                case "3":
                    type = UTCTime;
                    break;
                case "4":
                    type = UnsignedInt32Bit;
                    break;
                case "5":
                    type = UnsignedInt16Bit;
                    break;
                case "6":
                case "7":
                case "8":
                case "13":
                case "14":
                    // Each number that GetBasicType counts as COMPOSITE_INPUT gets the Queue label
                    // here.
                    type = Queue;
                    break;
                case "9":
                    type = UnsignedInt48Bit;
                    break;

                default:
                    throw new Exception(Resource.foundnotypeforgpc + ": " + gpcno + " " + Resource.in1 + " " + ProtocolList.getProtocolName("Zigbee_SEP_Master"));
            }
            return type;
        }

        /// <summary>
        /// Returns the gpc number as a string that GetType and GetBasicType accept. For example,
        /// MeterTime gives "3", then UTCTime, then STRING. An attribute with no case throws.
        /// Checking each case, the results are 1 to 6 and 8 to 14; 7 is never produced here.
        /// </summary>
        internal static String GetGpcNumber(String attribute)
        {
            // The -1 start value is never returned, because every path either sets gpc or throws.
            int gpc = -1;


            switch (attribute)
            {
                case SerialNumber:
                    gpc = 1;
                    break;
                case MakeCode:
                    gpc = 2;
                    break;
                case MaximumDemandOfCurrentMonthTimestamp:
                case TZ1MaximumDemandTimestamp:
                case TZ2MaximumDemandTimestamp:
                case TZ3MaximumDemandTimestamp:
                case TZ4MaximumDemandTimestamp:
                // Tamper9 sits with the timestamp attributes, so it gets the UTC time type instead
                // of the Queue that the other tampers get.
                case Tamper9:
                case MeterTime:
                    gpc = 3;
                    break;
                case CumulativeActiveEnergyOfCurrentMonth:
                case TZ1ActiveEnergy:
                case TZ2ActiveEnergy:
                case TZ3ActiveEnergy:
                case TZ4ActiveEnergy:
                    gpc = 4;
                    break;
                case MaximumDemandOfCurrentMonth:
                case TZ1MaximumDemand:
                case TZ2MaximumDemand:
                case TZ3MaximumDemand:
                case TZ4MaximumDemand:
                    gpc = 5;
                    break;
                case BillingHistory:
                    gpc = 6;
                    break;
                case Tamper1:
                case Tamper2:
                case Tamper3:
                case Tamper4:
                case Tamper5:
                case Tamper6:
                case Tamper7:
                case Tamper8:
                case Tamper10:
                case Tamper11:
                case Tamper12:
                case Tamper13:
                case Tamper14:
                case Tamper15:
                    gpc = 8;
                    break;
                // CurrentSummationDelivered is the only attribute with gpc 9, which GetType labels
                // a 48-bit unsigned integer.
                case CurrentSummationDelivered:
                    gpc = 9;
                    break;
                // Status and the three Formatting attributes share gpc 10, so all four get the
                // 8-byte character string type and ANALOG_INPUT.
                case Status:
                case UnitofMeasure:
                case SummationFormatting:
                case MeteringDeviceType:
                    gpc = 10;
                    break;

                // MeterInformationUpdate is the only attribute with gpc 11, the one number that
                // GetBasicType treats as STRING_OUTPUT.
                case MeterInformationUpdate:
                    gpc = 11;
                    break;
                // This case matches the set name MeterStatus, not its attribute Status (which goes
                // to 10), so passing the set name here gives 12 and DIGITAL_INPUT.
                case MeterStatus:
                    gpc = 12;
                    break;
                case LoadProfile:
                    gpc = 13;
                    break;
                case PowerOnOff:
                    gpc = 14;
                    break;
                default:
                    // The exception message includes the rejected attribute name in quotes, so the
                    // failing entry can be identified.
                    throw new Exception(Resource.configured + "'" + attribute + "'" + Resource.valuein + " " + ProtocolList.getProtocolName("Zigbee_SEP_Master") + " " + Resource.isnotdefined);
            }
            return gpc.ToString();
        }

        /// <summary>
        /// Maps nine descriptive tamper event names to Tamper1 through Tamper9. For example,
        /// "Magnetic Tamper Stop" becomes Tamper8, which GetGpcNumber maps to "8", giving Queue and
        /// COMPOSITE_INPUT. "Meter Cover Open" becomes Tamper9, which maps to "3", giving UTCTime
        /// and STRING.
        /// </summary>
        internal static String GetCompatibleAttribute(String attribute)
        {
            // The empty start value is replaced on every path through the switch, so it is never
            // what the method returns.
            String compatibleAttribute=String.Empty;

            switch(attribute)
            {
                // The nine descriptive names form start/stop pairs mapped to consecutive Tamper
                // constants, apart from "Meter Cover Open", which has no stop partner; Tamper10 to
                // Tamper15 have no descriptive name here.
                case "Phase and Neutral and Reversal of Line and Load Start":
                    compatibleAttribute = Tamper1;
                    break;
                case "Phase and Neutral and Reversal of Line and Load Stop":
                    compatibleAttribute = Tamper2;
                    break;
                case "Load Through Local Earth Start":
                    compatibleAttribute = Tamper3;
                    break;
                case "Load Through Local Earth Stop":
                    compatibleAttribute = Tamper4;
                    break;
                case "Neutral Disconnected Start":
                    compatibleAttribute = Tamper5;
                    break;
                case "Neutral Disconnected Stop":
                    compatibleAttribute = Tamper6;
                    break;
                case "Magnetic Tamper Start":
                    compatibleAttribute = Tamper7;
                    break;
                case "Magnetic Tamper Stop":
                    compatibleAttribute = Tamper8;
                    break;
                case "Meter Cover Open":
                    compatibleAttribute = Tamper9;
                    break;
                default:
                    // Any other name, including null, is returned as it was, so a name already in
                    // Tamper form passes through without change.
                    compatibleAttribute = attribute;
                    break;
            }

            return compatibleAttribute;
        }
    }
}
