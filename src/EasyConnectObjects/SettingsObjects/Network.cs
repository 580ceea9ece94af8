/*
 * Holds the IP-forwarding switch for a device's network settings: one combo box whose display text
 * False or True pairs with the XML value 0 or 1, built the same way as the firewall setting. The
 * difference lies in ModifyParameter, which locks the cell only when a NAT or NATTable child
 * exists rather than for any child, and always locks it during a load.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.SettingsObjects
{
    class Network : GenericObject
    {
        Dictionary<string, int> RowColIndexTable;

        public Network(GenericObject parent)
        {
            this.ElementType = ElementType.Network;
            string devId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, devId);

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
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable IP Forwarding";
            // The stored XML value comes from the DisplayList entry paired with the False default.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = XmlIndex++;
            param.XmlNodeName = param.Key;            
            


            this.Parameters.Add(param.Key, param);
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Set to 1 by the first NAT or NATTable child found; the loop stops there because one
            // match is enough to lock the cell.
            int flag = 0;
            
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;


            // Outside LOAD, children of other kinds leave the cell editable. During LOAD the cell
            // is locked regardless of children.
            if (mode != UpdateType.LOAD)
            {
                foreach (GenericObject child in this.ChildList)
                {
                    if (child.ElementType == ElementType.NAT || child.ElementType == ElementType.NATTable)
                    {
                        flag = 1;
                        break;
                    }
                }

                if (flag > 0)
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

            // Returns true on every path and writes no files.
            return true;
        }

    }

}
