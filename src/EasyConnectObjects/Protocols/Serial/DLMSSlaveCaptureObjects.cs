/*
 * Models one capture object row of a DLMS slave configuration as five editable parameters: object
 * identifier, attribute name, attribute number, interface class and data type. The constructor
 * fills a key-to-column table first and then builds the parameters, which read their column
 * positions from that table. Save attaches a new object to its parent under a device-scoped key,
 * and ModifyParameter stores edited values without checks. getDataType works out the data type
 * string for a chosen attribute, in some cases from the settings of a given DLMSSlaveObjects
 * instance.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GlobalData;
    public class DLMSSlaveCaptureObjects : GenericObject
    {

        /// <summary>
        /// Maps each parameter key to its grid column index, 0 to 4. InitRowColIndexTable fills it,
        /// and InitializeParameters reads it.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Sequence number used to build the Name; for example, 2 gives "C_Object2".
        /// </summary>
        public int CaptureObjectNo;


        public DLMSSlaveCaptureObjects(int captureObjectNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("DLMSSlave");
            this.ProtocolName = ProtocolList.getProtocolName("DLMSSlave");
            this.ElementType = EasyConnect.GlobalData.ElementType.CaptureObject;
            this.CaptureObjectNo = captureObjectNo;
            this.Name = "C_Object" + this.CaptureObjectNo ;
            // Must run before InitializeParameters, which looks up every key in this table. In the
            // reverse order the first lookup would throw because the table would still be null.
            InitRowColIndexTable();
            InitializeParameters();

        }
        /// <summary>
        /// Column indexes follow insertion order: COBIS 0, ATTRID 1, CATTRID 2, ICLASS 3, DTYPE 4.
        /// Every key that InitializeParameters looks up must be added here, and adding a key twice
        /// throws.
        /// </summary>
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int index = 0;
            rowColIndexTable.Add("COBIS", index++);
            rowColIndexTable.Add("ATTRID", index++);
            rowColIndexTable.Add("CATTRID", index++);
            rowColIndexTable.Add("ICLASS", index++);
            rowColIndexTable.Add("DTYPE", index++);
        }
        public override void InitializeParameters()
        {
            Parameter param;
            int index = 0;
            int nodeNameCounter = 1;//Since we dont want the node name to reflect XML index  we need to have a seperate variable to track the index


            //COBIS..................................................
            param = new Parameter();
            param.Key = "COBIS";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.IPADDRESSV6;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Identifier";
            param.XmlInnerText = string.Empty;
            // Every parameter carries its own key as its Type XML attribute.
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            // XmlIndex and the node name advance together, giving 0 and P1 here. ATTRID, CATTRID
            // and ICLASS then get 1/P2, 2/P3 and 3/P4.
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeNameCounter++;
            this.Parameters.Add(param.Key, param);
            //.............................................................

            //ATTRID............................................
            param = new Parameter();
            param.Key = "ATTRID";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText ="Attribute Name";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeNameCounter++;

            this.Parameters.Add(param.Key, param);
            //..........................................................

            //CATTRID...................................................
            param = new Parameter();
            param.Key = "CATTRID";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText ="Attribute No";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeNameCounter++;

            this.Parameters.Add(param.Key, param);
            //..........................................................

            //ICLASS................................................
            param = new Parameter();
            param.Key = "ICLASS";
            // Interface class starts at "1", with a matching XmlInnerText, while the other four
            // parameters start empty.
            param.CellValue = "1";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Interface Class";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeNameCounter++;

            this.Parameters.Add(param.Key, param);
            //..........................................................

            //DTYPE.....................................................
            param = new Parameter();
            param.Key = "DTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText ="Data Type";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            // Data type gets XmlIndex -1 rather than the next index, 4, yet its node name still
            // advances to P5. This is where the separate node name counter matters.
            param.XmlIndex = -1;
            param.XmlNodeName = "P" + nodeNameCounter++;

            this.Parameters.Add(param.Key, param);
           //...............................................................
        }
        /// <summary>
        /// Only a new object (isModify false) gets a key and a link to its parent. The key is built
        /// from this element type, the protocol, and the device ID taken from the parent's key.
        /// When isModify is true, the method changes nothing.
        /// </summary>
        public void Save(GenericObject parent, bool isModify)
        {
            if (!isModify)
            {
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey));
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, EasyConnect.GlobalData.UpdateType mode)
        {
            // No parameter here depends on another, so the changed list is returned empty.
            changedParamList = new List<Parameter>();

            // The display value is derived from the new XML value through the parameter's own
            // GetDisplayValue. No validation is done, and the method always returns true.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
            
        }

        /// <summary>
        /// Returns a DLMS data type name for an attribute display name. Fixed attributes get a
        /// fixed type. Value, Current Average Value and Last Average Value take the DTYPE cell of
        /// the given object. For example, DTYPE "Octet String" with DLEN "8" gives "Octet
        /// String(8)". Unknown attribute names return an empty string.
        /// </summary>
        public string getDataType(string AttridValue,DLMSSlaveObjects Object)
        {
            string dataType = string.Empty;
            switch (AttridValue)
            {
                case "Logical Name":
                    dataType = "Octet String(6)";
                    break;
                case "Capture Time":
                case "Start Time Current":
                case "Day Light Savings Begin":
                case "Day Light Savings End":
                    dataType = "Octet String(12)";
                    break;
                case "Time":
                    dataType = "Octet String(4)";
                    break;
                case "Value":
                case "Current Average Value":
                    dataType = ((Parameter)Object.Parameters["DTYPE"]).CellValue;
                    // Only these five string- or time-like types get the DLEN length suffix. Any
                    // other DTYPE text is returned bare.
                    if (dataType == "Octet String" || dataType == "Visible String" || dataType == "Date Time" || dataType == "Date" || dataType == "Time")
                        dataType += "(" + ((Parameter)Object.Parameters["DLEN"]).XmlInnerText + ")";
                    break;
                case "Status":
                    // Status uses the object's STTYPE cell and falls back to "Unsigned" when that
                    // cell is empty.
                    dataType = ((Parameter)Object.Parameters["STTYPE"]).CellValue;
                    if (dataType == string.Empty)
                        dataType = "Unsigned";
                    break;
                // Last Average Value takes the same data type as Value.
                case "Last Average Value":
                    goto case "Value";
                case "Period":
                    dataType = "Double Long Unsigned";
                    break;
                case "Number Of Periods":
                    dataType = "Long Unsigned";
                    break;
                case "Time Zone":
                    dataType = "Long";
                    break;
                case "Day Light Savings Deviation":
                    dataType = "Integer";
                    break;
                case "Day Light Savings Enabled":
                    dataType = "Boolean";
                    break;
                case "Clock Base":
                case "Scalar Unit":
                    dataType = "Enum";
                    break;

                default:
                    break;
            }

            return dataType;
        }
    }
}
