/*
 * Models one IEC 103 master analog point as a configuration element under a parent station,
 * exposing a single grid parameter whose XML inner text is the point's name and whose "Unit"
 * attribute holds its unit. Each constructor sets the point number, tag and unit, keys the element
 * from the parent's device ID, and adds itself to the parent's child list. It then builds the
 * row-index table and finally the parameter. Edits to the name or unit are written back through
 * the parent station's device controller unless the update mode is LOAD.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    public class IEC103AnalogPoints : GenericObject
    {
        /// <summary>
        /// Maps each parameter key to its grid row or column; only tagName is entered, at index 0.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        public string nodeName = string.Empty;
        public string tagName = string.Empty;
        public string attrib = string.Empty;
        public int pointNum = 0;

        /// <summary>
        /// For number 3 this gives tagName "ANLG3", Unit "unit3" and the cell text "Analog Point
        /// 3"; tagName must be set before InitRowColIndexTable, which must run before
        /// InitializeParameters looks the tag up.
        /// </summary>
        public IEC103AnalogPoints(GenericObject parent, int number)
        {
            this.Parent = parent;
            pointNum = number;
            attrib = "unit" + number.ToString();
            this.ElementType = GlobalData.ElementType.ANALOGPOINT;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_103_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_103_Master");
            string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentKey);
            tagName = "ANLG" + pointNum.ToString();
            // The point is registered with its parent before its parameters are built.
            this.Parent.ChildList.Add(this);
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// The Unit attribute ends up as unitVal, replacing the "unit" plus number default.
        /// </summary>
        public IEC103AnalogPoints(GenericObject parent, int number, string unitVal)
        {
            this.Parent = parent;
            pointNum = number;
            attrib = "unit" + number.ToString();
            attrib = unitVal;
            this.ElementType = GlobalData.ElementType.ANALOGPOINT;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_103_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_103_Master");
            string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentKey);
            tagName = "ANLG" + pointNum.ToString();
            this.Parent.ChildList.Add(this);
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// micomTagName becomes nodeName, which InitializeParameters shows in place of the
        /// generated "Analog Point n" text.
        /// </summary>
        public IEC103AnalogPoints(GenericObject parent, int number, string micomTagName, string unitVal)
        {
            this.Parent = parent;
            pointNum = number;
            attrib = "unit" + number.ToString();
            attrib = unitVal;
            this.ElementType = GlobalData.ElementType.ANALOGPOINT;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_103_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_103_Master");
            string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentKey);
            tagName = "ANLG" + pointNum.ToString();
            nodeName = micomTagName;
            this.Parent.ChildList.Add(this);
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            rowColIndexTable.Add(tagName, 0);
        }

        /// <summary>
        /// A null or empty nodeName falls back to "Analog Point n"; the XML inner text copies the
        /// cell text, so the generated name is also what goes into the XML.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            if (string.IsNullOrEmpty(nodeName))
            {
                param.CellValue = "Analog Point " + pointNum.ToString();
            }
            else
            {
                param.CellValue = nodeName;
            }
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Point Number - " + pointNum.ToString();
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Unit", attrib);
            // This lookup finds an entry only if tagName is unchanged since InitRowColIndexTable;
            // otherwise the Dictionary throws KeyNotFoundException.
            param.RowColIndex = rowColIndexTable[tagName];
            param.XmlIndex = 0;
            param.XmlNodeName = tagName;
            param.Key = tagName;
            this.Parameters.Add(tagName, param);
        }

        /// <summary>
        /// The display text is derived from the raw value through GetDisplayValue, while
        /// XmlInnerText and nodeName keep the raw value; changedParamList is always returned empty
        /// and the result is always true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            nodeName = newXmlValue;
            // In LOAD mode the value has come from the XML, so nothing is written back.
            if (mode != GlobalData.UpdateType.LOAD)
            {
                (this.Parent as IEC103MasterStation).deviceCtlr.UpdateXMLValue(this, param);
            }
            return true;
        }


        /// <summary>
        /// Changes only the "Unit" attribute; the cell value, inner text and nodeName stay as they
        /// are, and the same LOAD rule decides whether the XML is updated.
        /// </summary>
        public bool ModifyParameterAttribte(Parameter param, string newValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.XmlAttributes["Unit"] = newValue;
            if (mode != GlobalData.UpdateType.LOAD)
            {
                (this.Parent as IEC103MasterStation).deviceCtlr.UpdateXMLValue(this, param);
            }
            return true;
        }
    }
}
