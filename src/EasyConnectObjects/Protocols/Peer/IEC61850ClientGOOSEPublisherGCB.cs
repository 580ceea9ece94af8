/*
 * Describes a GOOSE publisher control block of the IEC61850 client as eight text parameters: name,
 * MAC address, AppID, VLAN priority, VID, configuration revision, dataset and number of elements.
 * It has the same identity as IEC61850ClientGCB, with element type GCB and the name Gcb_<number>,
 * so only the class tells the two apart. The constructor must fill the column table before it
 * calls InitializeParameters, which looks up every key there. ModifyParameter copies an edited
 * value into the cell and the XML text. Save attaches a new block to its parent under a generated
 * key.
 */
using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ClientGOOSEPublisherGCB : GCB
    {
        private Dictionary<String, int> rowColIndexTable;

        public IEC61850ClientGOOSEPublisherGCB(int gcbNumber)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC61850_Client");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC61850_Client");
            this.ElementType = GlobalData.ElementType.GCB;
            this.Name = "Gcb_" + gcbNumber;
            this.GCBNumber = gcbNumber;
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Columns run from 0 to 7 in the order listed. XmlIndex in InitializeParameters follows
        /// the same order, so PGCBName is column 0 and XML index 0, and Numdatelems is column 7 and
        /// XML index 7.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<String, int>();
            int tempIndex = 0;
            this.rowColIndexTable.Add("PGCBName", tempIndex++);
            this.rowColIndexTable.Add("MAC", tempIndex++);
            this.rowColIndexTable.Add("AppID", tempIndex++);
            this.rowColIndexTable.Add("VLANPriority", tempIndex++);
            this.rowColIndexTable.Add("VID", tempIndex++);
            this.rowColIndexTable.Add("ConfRev", tempIndex++);
            this.rowColIndexTable.Add("DataSet", tempIndex++);
            this.rowColIndexTable.Add("Numdatelems", tempIndex++);
        }

        /// <summary>
        /// Every parameter starts with empty cell and XML text, is a disabled, non-heading text
        /// box, and uses its key as its XML node name.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "PGCBName";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GCB Name";
            param.XmlInnerText = String.Empty;
            // The key is PGCBName, but the Type attribute is GCB_NAME, which is the same tag
            // IEC61850ClientGCB writes for its GCBName parameter.
            param.XmlAttributes.Add("Type", "GCB_NAME");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MAC";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "MAC-Address";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "MAC");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "AppID";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "App ID";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "APP_ID");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "VLANPriority";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "VLAN Priority";
            param.XmlInnerText = String.Empty;
            // VLAN priority is tagged VL_PR and, unlike VID, gets no TextBoxRange.
            param.XmlAttributes.Add("Type", "VL_PR");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "VID";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // VID and ConfRev both get a TextBoxRange from 0 to 100, while Numdatelems below gets
            // one from 0 to 65535.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "VID";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "V_ID");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ConfRev";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "ConfRev";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "CONF_REV");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            
            param = new Parameter();
            param.Key = "DataSet";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DataSet";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "DAT_SET");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // The key Numdatelems also becomes the XML node name, while the grid header reads
            // Number of Element.
            param.Key = "Numdatelems";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Element";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "NUM_DAT_ELEMENT");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Stores the value as given: XmlInnerText gets the raw value, CellValue gets its display
        /// form from GetDisplayValue, the changed list stays empty and the result is true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Only when isModify is false does it derive the device ID from the parent's key, create
        /// this block's key, and add the block to the parent's ChildList. A call with isModify true
        /// leaves everything unchanged.
        /// </summary>
        public override void Save(GenericObject parent, bool isModify)
        {
            if (!isModify)
            {
                String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
        }
    }

}
