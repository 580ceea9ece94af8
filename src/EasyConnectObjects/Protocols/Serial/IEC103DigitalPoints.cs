/*
 * Models one IEC 103 master digital point under a parent station with two grid parameters: a
 * read-only name keyed by the point's tag and an editable normal-state combo box keyed
 * "NORMSTATE". The normal state has no XML node of its own; it is copied into a "NormState"
 * attribute on the name parameter, and that parameter is what gets written back. Constructors set
 * the number and tag and register with the parent, then build the index table and then the
 * parameters, in that order. Edits reach the XML through the parent station's device controller
 * except in LOAD mode.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    public class IEC103DigitalPoints : GenericObject
    {
        /// <summary>
        /// Grid positions: tagName at 0 and "NORMSTATE" at 1.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        public string nodeName = string.Empty;
        public string tagName = string.Empty;
        /// <summary>
        /// Initial normal state, "0" or "1" from the combo box; left empty, the parameter defaults
        /// to "0".
        /// </summary>
        public string normStateAttr = string.Empty;
        public int pointNum = 0;

        /// <summary>
        /// For number 5 this gives tagName "DIGI5", cell text "Digital Point 5" and NormState "0".
        /// </summary>
        public IEC103DigitalPoints(GenericObject parent, int number)
        {
            this.Parent = parent;
            pointNum = number;
            this.ElementType = GlobalData.ElementType.DIGITALPOINT;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_103_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_103_Master");
            string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentKey);
            tagName = "DIGI" + pointNum.ToString();
            this.Parent.ChildList.Add(this);
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Used when the name and normal state are already known; an empty micomTagName or normStat
        /// falls back to the defaults.
        /// </summary>
        public IEC103DigitalPoints(GenericObject parent, int number, string micomTagName, string normStat)
        {
            this.Parent = parent;
            pointNum = number;
            this.ElementType = GlobalData.ElementType.DIGITALPOINT;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_103_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_103_Master");
            string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentKey);
            tagName = "DIGI" + pointNum.ToString();
            nodeName = micomTagName;
            normStateAttr = normStat;
            this.Parent.ChildList.Add(this);
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            rowColIndexTable.Add(tagName, 0);
            rowColIndexTable.Add("NORMSTATE", 1);
        }

        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            if (string.IsNullOrEmpty(nodeName))
            {
                param.CellValue = "Digital Point " + pointNum.ToString();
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
            // FType and INum are always written as "0" here.
            param.XmlAttributes.Add("FType", "0");
            param.XmlAttributes.Add("INum", "0");
            param.RowColIndex = rowColIndexTable[tagName];
            param.XmlIndex = 0;
            param.XmlNodeName = tagName;
            param.Key = tagName;

            // Must be added before the NORMSTATE step below, which reads it back from Parameters.
            this.Parameters.Add(tagName, param);

            param = new Parameter();
            if (string.IsNullOrEmpty(normStateAttr))
            {
                param.CellValue = "0";
                param.XmlInnerText = "0";
            }
            else
            {
                param.CellValue = normStateAttr;
                param.XmlInnerText = normStateAttr;
            }
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The combo box offers only "0" and "1", each shown as itself.
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            Parameter outVal = (Parameter)this.Parameters[tagName];
            // The normal state is mirrored onto the name parameter because that parameter is the
            // one serialized with the tag's XML node.
            outVal.XmlAttributes.Add("NormState", param.XmlInnerText);
            param.RowColIndex = rowColIndexTable["NORMSTATE"];
            param.Key = "NORMSTATE";
            this.Parameters.Add("NORMSTATE", param);
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // nodeName takes the new value whichever of the two parameters was edited.
            nodeName = newXmlValue;
            // In LOAD mode neither branch runs, so the name parameter's NormState attribute is not
            // refreshed here.
            if (mode != UpdateType.LOAD)
            {
                if (param.Key == "NORMSTATE")
                {
                    // A NORMSTATE edit is written by updating and sending the name parameter,
                    // since the normal state exists in the XML only as its attribute.
                    Parameter tagParam = (Parameter)this.Parameters[tagName];
                    tagParam.XmlAttributes["NormState"] = param.XmlInnerText;
                    (this.Parent as IEC103MasterStation).deviceCtlr.UpdateXMLValue(this, tagParam);
                }
                else
                    (this.Parent as IEC103MasterStation).deviceCtlr.UpdateXMLValue(this, param);
            }
            return true;
        }
    }
}
