/*
 * Describes a GOOSE control block element of the IEC61850 client as six text parameters: logical
 * device, block name, dataset, MAC address, AppID and configuration revision. The constructor sets
 * the protocol, the element type and the name Gcb_<number>. It fills the column table before it
 * creates the parameters, because each parameter reads its column from that table. The grid column
 * order differs from the XML write order, so each parameter carries both a RowColIndex and an
 * XmlIndex. Edits go through ModifyParameter, which stores the value as given, and Save links a
 * newly created block under its parent.
 */
using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ClientGCB : GCB
    {
        private Dictionary<String, int> rowColIndexTable;

        public IEC61850ClientGCB(int gcbNumber)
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
        /// Sets the grid column order: Domain 0, GCBName 1, DataSet 2, MAC 3, AppID 4, ConfRev 5.
        /// This differs from the XmlIndex order assigned in InitializeParameters.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<String, int>();
            int tempIndex = 0;
            this.rowColIndexTable.Add("Domain", tempIndex++);
            this.rowColIndexTable.Add("GCBName", tempIndex++);
            this.rowColIndexTable.Add("DataSet", tempIndex++);
            this.rowColIndexTable.Add("MAC", tempIndex++);
            this.rowColIndexTable.Add("AppID", tempIndex++);
            this.rowColIndexTable.Add("ConfRev", tempIndex++);
        }

        /// <summary>
        /// Each parameter is a disabled, non-heading text box whose XML node name is its key and
        /// whose Type attribute holds a fixed tag such as GCB_NAME. GCBName is written first in XML
        /// (XmlIndex 0) but appears in grid column 1, while Domain has XmlIndex 1 and column 0.
        /// DataSet and MAC are swapped the same way: MAC has XmlIndex 2 and column 3, and DataSet
        /// has XmlIndex 3 and column 2.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "GCBName";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GCB Name";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "GCB_NAME");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Domain";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "LDevice";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "GCB_DOM");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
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
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DataSet";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dataset";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "DAT_SET");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "AppID";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "AppId";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "APP_ID");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ConfRev";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // ConfRev is the only parameter of this block that gets a TextBoxRange, from 0 to 100,
            // in its DisplayList.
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
        }

        /// <summary>
        /// Stores the new value as the XML text and its display form as CellValue. It reports no
        /// dependent parameters and returns true for any input, and the mode argument is not read.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// On creation (isModify false) it builds the element key from the parent's device ID, sets
        /// Parent, and adds this block to the parent's ChildList. When isModify is true it does
        /// nothing.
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
