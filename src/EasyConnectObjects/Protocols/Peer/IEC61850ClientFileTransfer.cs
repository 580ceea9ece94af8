/*
 * Models one FHTAG element of the IEC61850 client as a grid row with two columns, tag name and
 * description. The constructor sets the protocol and element identity and builds the key-to-column
 * table before it creates the parameters, because InitializeParameters looks up each key in that
 * table. ModifyParameter writes an edited value into both the displayed cell and the XML text.
 * Save attaches a new element to its parent under a freshly generated key.
 */
using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ClientFileTransfer : GenericObject
    {
        private Dictionary<String, int> rowColIndexTable;
        public int fhTagNumber;

        public IEC61850ClientFileTransfer(int fhTagNumber)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC61850_Client");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC61850_Client");
            this.ElementType = GlobalData.ElementType.FHTAG;
            this.Name = "FHTAG" + fhTagNumber;
            this.fhTagNumber = fhTagNumber;
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid column, counting up from 0, so FhTag is column 0 and
        /// Comments is column 1. If InitializeParameters uses a key that is missing here, the
        /// Dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<String, int>();
            int tempIndex = 0;
            this.rowColIndexTable.Add("FhTag", tempIndex++);
            this.rowColIndexTable.Add("Comments", tempIndex++);
        }

        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "FhTag";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Tag Name";
            param.XmlInnerText = String.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = String.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Accepts any value without checking it. CellValue gets the display form from
        /// GetDisplayValue and XmlInnerText gets the raw value. The mode argument is not read, no
        /// other parameter changes so the list comes back empty, and the result is always true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Only a new element (isModify false) gets a key, derived from the parent's device ID, and
        /// is added to the parent's ChildList. When isModify is true, the existing key and parent
        /// link are left unchanged.
        /// </summary>
        public void Save(GenericObject parent, bool isModify)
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
