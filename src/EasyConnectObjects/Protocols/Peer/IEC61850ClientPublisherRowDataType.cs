/*
 * Pairs each publisher data type label shown on the mapping screen with the short XML prefix that
 * starts TAG1, and relates both to basic types. GetBasicType goes from label to basic type, and
 * GetRowDataTypeList goes from basic type to the combo box choices.
 */
using System;
using System.Collections;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    /*
     * Logically combining the rowdatatype and tagnum to derive tag
     * Pub: rowdatatype + tagnum
     */
    public class IEC61850ClientPublisherRowDataType
    {
        // Constants used in mapping screen
        internal const string Binary = "Binary";
        /// <summary>
        /// These labels must match the CellValue strings ModifyParameter writes when it parses
        /// TAG1, so that the combo box shows a known choice.
        /// </summary>
        internal const string DoubleBinary = "Double Binary";
        internal const string Integer = "Integer";
        internal const string Float = "Float";

        // Constants used in XML
        internal const string XmlTAGBinary = "bin";
        /// <summary>
        /// The XML tag is the prefix of TAG1, which ModifyParameter parses back.
        /// </summary>
        internal const string XmlTAGDoubleBinary = "dbi";
        internal const string XmlTAGInteger = "int";
        internal const string XmlTAGFloat = "float";

        /// <summary>
        /// Binary and Double Binary map to DIGITAL_INPUT, Integer and Float to ANALOG_INPUT; any
        /// other text, including the XML prefixes, gives NULL.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes type = BasicTypes.NULL;
            switch (rowDataType)
            {
                case Binary:
                case DoubleBinary:
                    type = BasicTypes.DIGITAL_INPUT;
                    break;
                case Integer:
                case Float:
                    type = BasicTypes.ANALOG_INPUT;
                    break;
            }
            return type;
        }

        //@ingroup PubRow
        internal static ArrayList GetRowDataTypeList()
        {
            // Returns all four choices, regardless of basic type.
            return new ArrayList() { new ComboBoxRange(Binary, XmlTAGBinary)
            , new ComboBoxRange(DoubleBinary, XmlTAGDoubleBinary)
            ,new ComboBoxRange(Integer, XmlTAGInteger)
            ,new ComboBoxRange(Float, XmlTAGFloat) };
        }

        /// <summary>
        /// Only DIGITAL_INPUT and ANALOG_INPUT produce choices; any other basic type returns an
        /// empty list, leaving the DATATYPE combo box with nothing to pick.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList list = new ArrayList();
            switch (basicType)
            {
                case BasicTypes.DIGITAL_INPUT:
                    list.Add(new ComboBoxRange(Binary, XmlTAGBinary));
                    list.Add(new ComboBoxRange(DoubleBinary, XmlTAGDoubleBinary));
                    break;
                case BasicTypes.ANALOG_INPUT:
                    list.Add(new ComboBoxRange(Integer, XmlTAGInteger));
                    list.Add(new ComboBoxRange(Float, XmlTAGFloat));
                    break;
            }
            return list;
        }
    }
}
