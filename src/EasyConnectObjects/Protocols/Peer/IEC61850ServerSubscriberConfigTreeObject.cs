/*
 * Defines the subscriber side of the IEC61850 server protocol in the configuration tree. It has
 * two parts: a set of row data type labels with lookups to a numeric code and a basic input type,
 * and a station node that holds a node number and a node state parameter. The station builds its
 * key from the parent's device ID and adds itself to the parent's child list when constructed.
 * Duplicate data tags among its rows are reported by throwing from IsRowOverlapped. CanMap uses
 * the filtered label lists to decide whether a row can be mapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    /// <summary>
    /// Holds the fixed labels a subscriber row's data type can take and translates them. Every
    /// lookup matches these exact strings, so the lowercase "input" in the floating point label
    /// must be kept as it is.
    /// </summary>
    public class IEC61850ServerSubscriberRowDataType
    {
        internal const string BinaryInput = "Binary Input";
        internal const string AnalogInput32bit = "Analog Input (32 bit)";
        internal const string AnalogInput16bit = "Analog Input (16 bit)";
        internal const string AnalogInputUnsigned32bit = "Analog Input (Unsigned 32 bit)";
        internal const string AnalogInputUnsigned16bit = "Analog Input (Unsigned 16 bit)";
        internal const string AnalogInputFloatingpoint = "Analog input (Floating point)";
        /// <summary>
        /// Returns the numeric code for a label as a string. For example, AnalogInputUnsigned16bit
        /// gives "17" while AnalogInputFloatingpoint gives "16", so the codes do not follow
        /// declaration order. Any unlisted label, null included, reaches the default branch and
        /// throws with a localized message, so the -1 start value is never returned.
        /// </summary>
        internal static string GetGpcNumber(string rowDataType)
        {
            int gpcNumber = -1;
            switch (rowDataType)
            {
                case IEC61850ServerSubscriberRowDataType.BinaryInput:
                    gpcNumber = 1;
                    break;

                case IEC61850ServerSubscriberRowDataType.AnalogInput32bit:
                    gpcNumber = 13;
                    break;

                case IEC61850ServerSubscriberRowDataType.AnalogInput16bit:
                    gpcNumber = 14;
                    break;

                case IEC61850ServerSubscriberRowDataType.AnalogInputUnsigned32bit:
                    gpcNumber = 15;
                    break;

                case IEC61850ServerSubscriberRowDataType.AnalogInputUnsigned16bit:
                    gpcNumber = 17;
                    break;
                case IEC61850ServerSubscriberRowDataType.AnalogInputFloatingpoint:
                    gpcNumber = 16;
                    break;
                default:
                    throw new Exception(Resource.configured + " '" + rowDataType + "' " + Resource.valuein + ProtocolList.getProtocolName("IEC61850_Server") + " " + Resource.isnotdefined);

            }
            return gpcNumber.ToString();
        }

        /// <summary>
        /// Unlike GetGpcNumber, an unknown label does not throw here. It matches no case and
        /// returns BasicTypes.NULL, so callers must check for that value.
        /// </summary>
        internal static BasicTypes GetBasicType(string rowDataType)
        {
            BasicTypes type = BasicTypes.NULL;
            switch (rowDataType)
            {
                case IEC61850ServerSubscriberRowDataType.BinaryInput:
                    type = BasicTypes.DIGITAL_INPUT;
                    break;

                case IEC61850ServerSubscriberRowDataType.AnalogInput32bit:
                case IEC61850ServerSubscriberRowDataType.AnalogInput16bit:
                case IEC61850ServerSubscriberRowDataType.AnalogInputUnsigned32bit:
                case IEC61850ServerSubscriberRowDataType.AnalogInputUnsigned16bit:
                case IEC61850ServerSubscriberRowDataType.AnalogInputFloatingpoint:
                    type = BasicTypes.ANALOG_INPUT;
                    break;
            }
            return type;
        }
        /// <summary>
        /// Returns every label wrapped for a combo box, in the same order as the constants. A new
        /// list is built on each call, so one caller's changes do not reach another.
        /// </summary>
        internal static ArrayList GetRowDataTypeList()
        {
            return new ArrayList
            {
                new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.BinaryInput),
                new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInput32bit),
                new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInput16bit),
                new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInputUnsigned32bit),
                new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInputUnsigned16bit),
                new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInputFloatingpoint)
            };
        }
        /// <summary>
        /// DIGITAL_INPUT yields one entry and ANALOG_INPUT yields the five analog labels. Any other
        /// basic type yields an empty list rather than null.
        /// </summary>
        internal static ArrayList GetRowDataTypeList(BasicTypes basicType)
        {
            ArrayList rowDataTypeList = new ArrayList();
            switch (basicType)
            {

                case BasicTypes.DIGITAL_INPUT:
                    rowDataTypeList.Add(new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.BinaryInput));
                    break;

                case BasicTypes.ANALOG_INPUT:
                    rowDataTypeList.Add(new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInput32bit));
                    rowDataTypeList.Add(new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInput16bit));
                    rowDataTypeList.Add(new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInputUnsigned32bit));
                    rowDataTypeList.Add(new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInputUnsigned16bit));
                    rowDataTypeList.Add(new EasyConnect.GlobalData.ComboBoxRange(IEC61850ServerSubscriberRowDataType.AnalogInputFloatingpoint));
                    break;
                default:
                    break;
            }
            return rowDataTypeList;
        }
    }

    public class IEC61850ServerSubscriberStation : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid row/column index. Both entries hold -1 and are read
        /// only while InitializeParameters builds the parameters.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Order matters: CreateKey needs ElementType and ProtocolType set first, and
        /// InitRowColIndexTable must run before InitializeParameters, which looks up this table by
        /// key. Station 3, for example, is named "Subscriber Node_3". Each construction adds
        /// another child to the parent.
        /// </summary>
        public IEC61850ServerSubscriberStation(GenericObject parent, uint stationNo)
        {
            ElementType = EasyConnect.GlobalData.ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("IEC61850_Server");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Server");
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            StationNo = stationNo;
            Name = "Subscriber Node_" + stationNo;
            displayName = Name;
            this.Parent = parent;
            Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
        }
        /// <summary>
        /// Adds two read-only text parameters. NODENO is written as P1, with the station number as
        /// its XML text, an empty cell value and a Type2 attribute of Master. NSTATE is written as
        /// P2 with a fixed value of "1".
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.XmlAttributes.Add("Type2", "Master");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NSTATE";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);
        }
        /// <summary>
        /// Accepts any new value without validation. The XML text takes the value as given and the
        /// cell shows its display form. No other parameter is reported as changed, and mode is not
        /// used.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
        /// <summary>
        /// Looks for another Row child whose TAG1 text equals this row's; an invalid tag throws
        /// before the scan starts. A match is never reported through the return value. Instead,
        /// overlapWith is set and an exception is thrown, with the message chosen by whether the
        /// new row and the existing row are profile rows. False is therefore the only value
        /// returned.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            string dataTag = ((Parameter)row.Parameters["TAG1"]).XmlInnerText;

            if (!GeneralValidation.IsValidName(dataTag))
                throw new Exception(Resource.enteravaliddatatag);

            foreach (GenericObject eachRow in ChildList)
            {
                if (eachRow is Row && eachRow != row && ((Parameter)eachRow.Parameters["TAG1"]).XmlInnerText == dataTag)
                {
                    overlapWith = (Row)eachRow;
                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                    {
                        throw new Exception(Resource.thedatatag + " " + dataTag + Resource.isalreadyaddedinthemapping + " ");
                    }
                    else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                    {
                        throw new Exception(Resource.thedatatag + " " + dataTag + " " + Resource.isalreadyaddedintheprofile + " " + Resource.isalreadyaddedintheprofile);
                    }
                    else
                    {
                        throw new Exception(Resource.thedatatag + " " + dataTag + " " + Resource.isalreadyadded);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Decides by whether GetRowDataTypeList offers any entry for the output type paired with
        /// the source row's basic type. Source types other than digital or analog input leave the
        /// count at zero, which gives false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes thisRowBasicType = mapFromRow.BasicType;
            int countOfDataTypePossible = 0;
            if (thisRowBasicType == BasicTypes.DIGITAL_INPUT)
            {
                countOfDataTypePossible = IEC61850ServerSubscriberRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (thisRowBasicType == BasicTypes.ANALOG_INPUT)
            {
                countOfDataTypePossible = IEC61850ServerSubscriberRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            return (countOfDataTypePossible > 0) ? true : false;
        }
    }
}
