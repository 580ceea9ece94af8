/*
 * Holds a single IP-forwarding switch for a device, created under a parent object as a combo box
 * whose display text False or True pairs with the XML value 0 or 1. ModifyParameter stores a new
 * value and then locks the cell during a load or whenever this object already has children, so the
 * cell stays editable only when the object has no children and the update is not a load.
 */
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class FireWallSettings : GenericObject
    {
        Dictionary<string, int> RowColIndexTable;

        public FireWallSettings(GenericObject parent)
        {
            this.ElementType = EasyConnect.GlobalData.ElementType.FireWall;

            string devId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(this.ElementType, devId);

            this.Parent = parent;
            this.Parent.ChildList.Add(this);

            this.Name = Convert.ToString(this.ElementType);
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            RowColIndexTable.Add("ENABLEIPFWD", index++);
            
        }

        public override void InitializeParameters()
        {

            Parameter param;            
            int XmlIndex = 0;

            //Parameter 1 


            param = new Parameter();
            param.Key = "ENABLEIPFWD";
            param.CellValue = "False";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable IP Forwarding";
            // The XML value is looked up from the display default through the DisplayList rather
            // than written out, so it follows the code paired with the False entry.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);            
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            
            


            this.Parameters.Add(param.Key, param);
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, EasyConnect.GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;


            // Outside LOAD, the cell is editable only while ChildList is empty, and a child of any
            // type locks it. During LOAD the cell is always locked.
            if (mode != EasyConnect.GlobalData.UpdateType.LOAD)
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
                param.IsCellEnabled = false;
            }


            // Returns true on every path, and unlike the dial-in settings it writes no files.
            return true;
        }

    }
}
