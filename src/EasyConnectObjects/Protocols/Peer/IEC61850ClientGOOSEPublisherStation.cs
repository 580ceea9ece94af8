/*
 * Represents a GOOSE publisher node of the IEC61850 client as a slave-station element whose
 * children can include rows. Unlike the control block classes, the constructor itself generates
 * the element key from the parent's device ID and adds the node to the parent's ChildList. It does
 * this before building the node number and node state parameters. IsRowOverlapped rejects a row
 * whose TAG1 value another row already uses. CanMap decides whether a row from another station can
 * be mapped onto this publisher.
 */
using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ClientGOOSEPublisherStation : Station
    {
        private Dictionary<String, int> rowColIndexTable;

        #region Constructors
        public IEC61850ClientGOOSEPublisherStation(GenericObject parent, UInt32 stationNo)
        {
            this.ElementType = GlobalData.ElementType.SlaveStation;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC61850_Client");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC61850_Client");
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
            this.StationNo = stationNo;
            this.Name = "Publisher Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        #endregion

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<String, int>();
            // Both keys map to -1 rather than a column index counting from 0 as in the other
            // element classes.
            this.rowColIndexTable.Add("NODENO", -1);  //Node Number.
            this.rowColIndexTable.Add("NSTATE", -1);  //NodeState.
        }
        #region UIHelpers
        /// <summary>
        /// NODENO is written to XML node P1, with the station number as its text and an extra Type2
        /// attribute of Slave. NSTATE is written to P2 and starts at 1 in both the cell and the
        /// XML. Each Type attribute repeats its key.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = String.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = this.StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.XmlAttributes.Add("Type2", "Slave");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NSTATE";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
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

        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Compares the TAG1 XML text of the given row with that of every other Row child, using
        /// case-sensitive string equality. On a match it sets overlapWith and throws an Exception
        /// whose message combines resource strings with the tag. A duplicate therefore reaches
        /// callers as an exception, and the method otherwise returns false.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            String tempTag1 = ((Parameter)row.Parameters["TAG1"]).XmlInnerText;
            foreach (GenericObject child in this.ChildList)
            {
                if (child is Row)
                {
                    if (child != row)
                    {
                        if (((Parameter)child.Parameters["TAG1"]).XmlInnerText == tempTag1)
                        {
                            overlapWith = (Row)child;
                            throw new Exception(Resource.themmstag + " " + tempTag1 + " " + Resource.isalreadyadded);
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the publisher row data type list for the matching basic type is
        /// non-empty. A row from a master station is looked up by its own type. A row from a slave
        /// station has outputs converted to inputs, so ANALOG_OUTPUT is checked against the
        /// ANALOG_INPUT list. Any other slave type, or a parent of another element type, leaves the
        /// count at 0 and gives false.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            int mapToRowDataTypeCount = 0;
            BasicTypes datatype = mapFromRowObj.BasicType;

            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                mapToRowDataTypeCount = IEC61850ClientPublisherRowDataType.GetRowDataTypeList(datatype).Count;
            }

            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                if (datatype == BasicTypes.DIGITAL_OUTPUT)
                    mapToRowDataTypeCount = IEC61850ClientPublisherRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                else if (datatype == BasicTypes.ANALOG_OUTPUT)
                    mapToRowDataTypeCount = IEC61850ClientPublisherRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
            }
            return mapToRowDataTypeCount > 0 ? true : false;
        }
        #endregion
    }
}
