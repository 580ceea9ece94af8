/*
 * Creates the "Tag List" node under a device and holds its single ENABLEVARIABLE flag parameter.
 * ModifyParameter accepts every value and then sets whether the cell can be edited, based on the
 * load mode and on whether this node has children.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class Globals : GenericObject
    {
        /// <summary>
        /// Holds only ENABLEVARIABLE, at row -1, which InitializeParameters reads as the
        /// parameter's RowColIndex.
        /// </summary>
        private Dictionary<String, int> RowColIndexTable;
        public Globals(GenericObject parent)
        {
            ElementType = ElementType.Globals;
            // The device ID is taken from the parent's key, so this node's key names the same
            // device as its parent.
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, deviceID);
            Parent = parent;
            Parent.ChildList.Add(this);
            Name = Convert.ToString("Tag List");
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            RowColIndexTable.Add("ENABLEVARIABLE", -1);
        }
        public override void InitializeParameters()
        {
            Parameter param;
            int xmlIndex = 0;

            param = new Parameter();
            param.Key = "ENABLEVARIABLE";
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable VariableList";
            // The stored XML value is derived from the display default "False" through the
            // combo-box mapping, not written out directly.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Never rejects a value and never reports other changed parameters. It always stores the
        /// value first and then decides only whether the cell stays editable.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Outside a load, the flag stays editable only while this node has no children; one
            // child or more locks it.
            if (mode != UpdateType.LOAD) 
            {
                if (this.ChildList.Count > 0)
                {
                    param.IsCellEnabled = false;
                }
                else 
                {
                    param.IsCellEnabled = true;
                }
            }
            else 
            {
                // After a load the cell is always locked, whatever the child count.
                param.IsCellEnabled = false;
            }

            return true;
        }
    }
}
