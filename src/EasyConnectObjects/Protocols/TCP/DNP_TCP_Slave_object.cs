/*
 * Describes the secure authentication settings of a DNP TCP slave as a child element, and maps DNP
 * row data type labels to group numbers and basic point types. The constructor takes its device ID
 * from the parent's key and adds itself to the parent's ChildList. It then builds the
 * key-to-position table before the nine parameters, which read that table. ModifyParameter makes
 * DNPSA the master switch: setting it turns the other eight settings on or off together and
 * returns them for refresh. DNPTCPSlaveRowDataType is stateless: its static methods convert
 * between the nine label constants, group number strings and basic types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// Holds nine parameters keyed by string. Only DNPSA starts editable; the other eight stay
    /// disabled until ModifyParameter receives "1" for DNPSA.
    /// </summary>
    internal class DNPTCPSlaveSA : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid position, 0 to 8. It is filled by
        /// InitRowColIndexTable and read once per Parameter in InitializeParameters, so it must
        /// exist before that method runs.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// The parent must be non-null and have a key containing a device ID, because the new key
        /// is built from it. Each construction adds another child to parent.ChildList, so building
        /// twice for one parent gives two entries.
        /// </summary>
        public DNPTCPSlaveSA(GenericObject parent)
        {
            ElementType = GlobalData.ElementType.SecureAuthentication;
            ProtocolType = GlobalData.ProtocolList.getProtocol("DNP_TCP_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DNP_TCP_Slave");
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devID);
            Name = "Secure_Authentication";
            Parent = parent;
            parent.ChildList.Add(this);
            // This order matters: InitializeParameters indexes rowColIndexTable, which is still
            // null until InitRowColIndexTable has run.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Positions follow insertion order, so AUTHEECLASS gets 7 and HMACALGO gets 8.
        /// InitializeParameters creates HMACALGO before AUTHEECLASS, so the two numberings differ
        /// for these keys. HMACALGO has RowColIndex 8, XmlIndex 7 and node P8. AUTHEECLASS has
        /// RowColIndex 7, XmlIndex 8 and node P9.
        /// </summary>
        private void InitRowColIndexTable()
        {
            // A fresh dictionary is made on each call, so calling this again does not fail on Add
            // with keys already present.
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("DNPSA", i++);
            rowColIndexTable.Add("AGRSVMOD", i++);
            rowColIndexTable.Add("RTOUT", i++);
            rowColIndexTable.Add("SKIT", i++);
            rowColIndexTable.Add("SKIC", i++);
            rowColIndexTable.Add("MAXEC", i++);
            rowColIndexTable.Add("AUTHEE", i++);
            rowColIndexTable.Add("AUTHEECLASS", i++);
            rowColIndexTable.Add("HMACALGO", i++);
        }
        /// <summary>
        /// Each block builds one Parameter in the same pattern and stores it in Parameters under
        /// its Key. Combobox entries list display text with an XML value; textbox entries get a
        /// TextBoxRange with two numbers.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // Both counters advance once per parameter, so the nth parameter created (from zero)
            // gets XmlIndex n and node name P(n+1). For example, RTOUT is third: XmlIndex 2, node
            // P3.
            int xmlIndex = 0;
            int xmlNumber = 1;
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DNP-SA";
            // For combobox parameters the XML text comes from the display text through
            // GetXmlValue, so CellValue must match one of the DisplayList entries added above.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "DNPSA");
            param.RowColIndex = rowColIndexTable["DNPSA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "DNPSA";
            Parameters.Add("DNPSA", param);

            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            // Starts disabled to match DNPSA's default of Disable. ModifyParameter is the only
            // code here that enables it.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Aggressive mode";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "AGRSVMOD");
            param.RowColIndex = rowColIndexTable["AGRSVMOD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "AGRSVMOD";
            Parameters.Add("AGRSVMOD", param);

            param = new Parameter();
            param.CellValue = "2000";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(100, 120000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Authentication Reply Timeout(msec)";
            // For textbox parameters the XML text is set directly to the same literal as
            // CellValue, with no GetXmlValue lookup. Both must be changed together to keep them
            // equal.
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", "RTOUT");
            param.RowColIndex = rowColIndexTable["RTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "RTOUT";
            Parameters.Add("RTOUT", param);

            param = new Parameter();
            param.CellValue = "3600";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 1000000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Session Key Invalidation time(sec)";
            param.XmlInnerText = "3600";
            param.XmlAttributes.Add("Type", "SKIT");
            param.RowColIndex = rowColIndexTable["SKIT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "SKIT";
            Parameters.Add("SKIT", param);

            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Session Key Invalidation Count";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", "SKIC");
            param.RowColIndex = rowColIndexTable["SKIC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "SKIC";
            Parameters.Add("SKIC", param);

            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 10));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Max Authentication Error count";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "MAXEC");
            param.RowColIndex = rowColIndexTable["MAXEC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "MAXEC";
            Parameters.Add("MAXEC", param);

            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Authentication Error Event";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "AUTHEE");
            param.RowColIndex = rowColIndexTable["AUTHEE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "AUTHEE";
            Parameters.Add("AUTHEE", param);

            param = new Parameter();
            // The default is the first list entry, the one paired with "2"; the entry paired with
            // "1" is listed second.
            param.CellValue = "SHA-1 truncated to 10 octets";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("SHA-1 truncated to 10 octets", "2"));
            param.DisplayList.Add(new ComboBoxRange("SHA-1 truncated to 4 octets", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "HMAC Algorithm";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "HMACALGO");
            param.RowColIndex = rowColIndexTable["HMACALGO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "HMACALGO";
            Parameters.Add("HMACALGO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // These options are given by text only, using the single-argument ComboBoxRange,
            // unlike the text-and-value pairs above.
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.DisplayList.Add(new ComboBoxRange("3"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Authentication Error Event Class";
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "AUTHEECLASS");
            param.RowColIndex = rowColIndexTable["AUTHEECLASS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = $"P{xmlNumber++}";
            param.Key = "AUTHEECLASS";
            Parameters.Add("AUTHEECLASS", param);
        }
        /// <summary>
        /// Always returns true. The changedParamList is empty unless DNPSA was edited. In every
        /// case the edited parameter takes newXmlValue as its XML text and the matching display
        /// text as its CellValue.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // DNPSA is the only parameter with dependents; edits to any other key change only that
            // parameter.
            if (param.Key == "DNPSA")
            {
                Parameter p1 = (Parameter)Parameters["AGRSVMOD"];
                Parameter p2 = (Parameter)Parameters["RTOUT"];
                Parameter p3 = (Parameter)Parameters["SKIT"];
                Parameter p4 = (Parameter)Parameters["SKIC"];
                Parameter p5 = (Parameter)Parameters["MAXEC"];
                Parameter p6 = (Parameter)Parameters["AUTHEE"];
                Parameter p7 = (Parameter)Parameters["AUTHEECLASS"];
                Parameter p8 = (Parameter)Parameters["HMACALGO"];
                // All eight are cleared first and set only when the new value is exactly "1". Any
                // other value, such as "0", an empty string or an unexpected code, leaves them
                // disabled. For example, "1" enables all eight and "0" disables them.
                p1.IsCellEnabled = p2.IsCellEnabled = p3.IsCellEnabled = p4.IsCellEnabled =
                    p5.IsCellEnabled = p6.IsCellEnabled = p7.IsCellEnabled = p8.IsCellEnabled = false;
                if (newXmlValue == "1")
                {
                    p1.IsCellEnabled = p2.IsCellEnabled = p3.IsCellEnabled = p4.IsCellEnabled =
                        p5.IsCellEnabled = p6.IsCellEnabled = p7.IsCellEnabled = p8.IsCellEnabled = true;
                }
                // All eight are returned whether or not their state changed, so the caller can
                // refresh every dependent cell. SKIC is listed before SKIT here.
                changedParamList.Add(p1);
                changedParamList.Add(p2);
                changedParamList.Add(p4);
                changedParamList.Add(p3);
                changedParamList.Add(p5);
                changedParamList.Add(p6);
                changedParamList.Add(p7);
                changedParamList.Add(p8);
            }
            // The display text is looked up from the XML value through GetDisplayValue, while
            // XmlInnerText keeps newXmlValue exactly as passed in.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
    /// <summary>
    /// Stateless lookup helper: each static method switches on the label constants below.
    /// </summary>
    class DNPTCPSlaveRowDataType
    {
        /// <summary>
        /// Each constant is both the display label and the switch key. Matching is exact string
        /// equality, so changing a label's text changes which inputs every method below accepts.
        /// </summary>
        internal const string BinaryInputs = "Binary Inputs";
        internal const string AnalogInputs = "Analog Inputs";
        internal const string BinaryOutputStatus = "Binary Output Status";
        internal const string AnalogOutputStatus = "Analog Output Status";
        internal const string BinaryOutputCommand = "Binary Output Command";
        internal const string AnalogOutputCommand = "Analog Output Command";
        internal const string BinaryCounter = "Binary Counters";
        internal const string FrozenCounter = "Frozen Counters";
        internal const string DoubleBitInputs = "Double Bit Inputs";

        /// <summary>
        /// Maps a label to a number string from "1" to "9" in declaration order. For example,
        /// "Analog Inputs" gives "2" and "Double Bit Inputs" gives "9". Any other string, including
        /// null or a label with different case, throws an Exception whose message is built from
        /// Resource strings and the protocol name.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            int gpcNumber;
            switch (rowDataType)
            {
                case BinaryInputs:
                    gpcNumber = 1;
                    break;
                case AnalogInputs:
                    gpcNumber = 2;
                    break;
                case BinaryOutputStatus:
                    gpcNumber = 3;
                    break;
                case AnalogOutputStatus:
                    gpcNumber = 4;
                    break;
                case BinaryOutputCommand:
                    gpcNumber = 5;
                    break;
                case AnalogOutputCommand:
                    gpcNumber = 6;
                    break;
                case BinaryCounter:
                    gpcNumber = 7;
                    break;
                case FrozenCounter:
                    gpcNumber = 8;
                    break;
                case DoubleBitInputs:
                    gpcNumber = 9;
                    break;
                default:
                    throw new Exception(Resource.configured + " '" + rowDataType + "' " + Resource.valuein + " " + ProtocolList.getProtocolName("DNP_TCP_Slave") + " " + Resource.isnotdefined);
            }

            return gpcNumber.ToString();
        }

        /// <summary>
        /// Groups the nine labels into four basic types. Both counter labels count as ANALOG_INPUT,
        /// and Double Bit Inputs counts as DIGITAL_INPUT. An unknown label throws instead of
        /// returning a default.
        /// </summary>
        internal static EasyConnect.GlobalData.BasicTypes GetBasicType(string rowDataType)
        {
            EasyConnect.GlobalData.BasicTypes basicType;
            switch (rowDataType)
            {
                case BinaryInputs:
                case BinaryOutputStatus:
                case DoubleBitInputs:
                    basicType = EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT;
                    break;
                case AnalogInputs:
                case AnalogOutputStatus:
                case BinaryCounter:
                case FrozenCounter:
                    basicType = EasyConnect.GlobalData.BasicTypes.ANALOG_INPUT;
                    break;
                case BinaryOutputCommand:
                    basicType = EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT;
                    break;
                case AnalogOutputCommand:
                    basicType = GlobalData.BasicTypes.ANALOG_OUTPUT;
                    break;
                default:
                    throw new Exception(Resource.findnobasictypefor + " " + rowDataType + " " + Resource.in1 + " " + ProtocolList.getProtocolName("DNP_TCP_Slave"));
            }
            return basicType;
        }

        /// <summary>
        /// The reverse of GetBasicType: for each of the four basic types it lists, as combobox
        /// entries, the labels GetBasicType maps to that type. Any other basic type falls through
        /// the switch and returns an empty list rather than throwing.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(EasyConnect.GlobalData.BasicTypes basicType)
        {
            ArrayList rowDataList = new ArrayList();
            switch (basicType)
            {
                case GlobalData.BasicTypes.DIGITAL_INPUT:
                    rowDataList.Add(new ComboBoxRange(BinaryInputs));
                    rowDataList.Add(new ComboBoxRange(BinaryOutputStatus));
                    rowDataList.Add(new ComboBoxRange(DoubleBitInputs));
                    break;
                case GlobalData.BasicTypes.ANALOG_INPUT:
                    rowDataList.Add(new ComboBoxRange(AnalogInputs));
                    rowDataList.Add(new ComboBoxRange(AnalogOutputStatus));
                    rowDataList.Add(new ComboBoxRange(BinaryCounter));
                    rowDataList.Add(new ComboBoxRange(FrozenCounter));
                    break;
                case GlobalData.BasicTypes.DIGITAL_OUTPUT:
                    rowDataList.Add(new ComboBoxRange(BinaryOutputCommand));
                    break;
                case GlobalData.BasicTypes.ANALOG_OUTPUT:
                    rowDataList.Add(new ComboBoxRange(AnalogOutputCommand));
                    break;
            }
            return rowDataList;
        }

        /// <summary>
        /// This overload takes no type and returns only the two command labels, Binary Output
        /// Command then Analog Output Command.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            ArrayList rowDataList = new ArrayList();
            rowDataList.Add(new ComboBoxRange(BinaryOutputCommand));
            rowDataList.Add(new ComboBoxRange(AnalogOutputCommand));
            return rowDataList;
        }
    }
}
