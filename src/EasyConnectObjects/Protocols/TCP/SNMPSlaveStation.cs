/*
 * Models an SNMP slave station (node) under a parent, with two fixed parameters, and guards the
 * rows placed under it. IsRowOverlapped first checks that a row's address span fits the range on
 * its ADDRESS parameter. It then compares the span with every other row child and throws a message
 * chosen by whether each row is a profile or mapped row. CanMap accepts a source row only from a
 * master station whose basic type has a matching data type, and throws for slave-to-slave mapping.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    internal class SNMPSlaveStation : Station
    {
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// parent must be non-null; the station adds itself to parent.ChildList and is named from
        /// its number, e.g. 7 gives "Node_7".
        /// </summary>
        public SNMPSlaveStation(GenericObject parent, uint stationNo)
        {
            this.ElementType = EasyConnect.GlobalData.ElementType.SlaveStation;
            this.ProtocolType = ProtocolList.getProtocol("SNMPSlave");
            this.ProtocolName = ProtocolList.getProtocolName("SNMPSlave");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.StationNo = stationNo;
            this.Name = "Node_" + stationNo;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param;
            // Node Number and Node State become P1 and P2 with XmlIndex 0 and 1, in the order they
            // are created.
            int XmlFieldIndex = 1;
            int XmlIndex = 0;
            string FieldNameNew;

            //Node Number
            param = new Parameter();
            {
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Node Number";
                param.XmlInnerText = this.StationNo.ToString();
                param.XmlAttributes.Add("Type", "NODENO");
                param.RowColIndex = this.rowColIndexTable["NODENO"];
                param.XmlIndex = XmlIndex++;
                FieldNameNew = "P" + XmlFieldIndex++;
                param.XmlNodeName = FieldNameNew;
                param.Key = "NODENO";
                Parameters.Add("NODENO", param);
            }

            //Node State
            param = new Parameter();
            {
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Node State";
                param.XmlInnerText = "1";
                param.XmlAttributes.Add("Type", "NSTATE");
                param.RowColIndex = this.rowColIndexTable["NSTATE"];
                param.XmlIndex = XmlIndex++;
                FieldNameNew = "P" + XmlFieldIndex++;
                param.XmlNodeName = FieldNameNew;
                param.Key = "NSTATE";
                Parameters.Add("NSTATE", param);
            }
        }

        /// <summary>
        /// Only stores the display and XML values: no validation, an empty changedParamList, always
        /// true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Every overlap throws, so the method returns false only when no clash is found; the span
        /// runs from ADDRESS to ADDRESS plus NPOINTS minus one, read from XmlInnerText.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter paramAddress = (Parameter)row.Parameters["ADDRESS"];
            TextBoxRange range = (TextBoxRange)paramAddress.DisplayList[0];
            long startValue = Convert.ToInt64(paramAddress.XmlInnerText);
            // E.g. address 65530 with 10 points ends at 65539, beyond a 1..65535 range, and throws
            // before any row is compared.
            long endValue = Convert.ToInt64(startValue) + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;
            if (endValue > range.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + startValue + " - " + endValue + " " + Resource.exceedstherangeofaddress + " " + range.minRange + " - " + range.maxRange);
            }
            foreach (GenericObject obj in this.ChildList)
            {
                if (obj is Row)
                {
                    // A row with a key skips itself in the child list, while a row with no key yet
                    // is compared with every row child.
                    if (!string.IsNullOrEmpty(row.Elementkey))
                    {
                        if (row.Elementkey == ((GenericObject)obj).Elementkey)
                        {
                            continue;
                        }
                    }
                    long blockStart = Convert.ToInt64(((Parameter)((Row)obj).Parameters["ADDRESS"]).XmlInnerText);
                    long blockEnd = Convert.ToInt64(blockStart) + Convert.ToInt64(((Parameter)((Row)obj).Parameters["NPOINTS"]).XmlInnerText) - 1;
                    // Together the four tests catch any shared address; e.g. 10-19 against 15-24
                    // matches because 15 lies inside 10-19.
                    if ((((startValue >= blockStart) && (startValue <= blockEnd)) ||
                        ((endValue >= blockStart) && (endValue <= blockEnd))) ||
                       (((blockStart >= startValue) && (blockStart <= endValue)) ||
                        ((blockEnd >= startValue) && (blockEnd <= endValue))))
                    {
                        overlapWith = (Row)obj;
                        // The message depends on the pair: profile against mapped, mapped against
                        // profile, or two rows of the same kind, and only the last reports the
                        // clashing span.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + startValue + " - " + endValue + " " + Resource.overlapswithanalreadyconfiguredrowinthe + " " + this.ProtocolName + " " + this.displayName + " Mapping.");
                        }
                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + startValue + " - " + endValue + " " + Resource.overlapswithanalreadyconfiguredrowinthe + " Profile " + ((GenericObject)obj).Name + " of " + this.displayName + " " + this.ProtocolName + ".");
                        }
                        else
                        {
                            throw new Exception(Resource.theselectedrange + " " + startValue + " - " + endValue + " " + Resource.isoverlappedwithrange + " " + blockStart + " - " + blockEnd);
                        }
                    }
                }
            }
            return false;
        }

        public override bool CanMap(Row mapFromRowObj)
        {
            // Stays 0, so the result is false, when the source row's parent is neither a master
            // nor a slave station.
            int rowDataTypeCount = 0;
            BasicTypes basicType = mapFromRowObj.BasicType;
            if (mapFromRowObj.Parent.ElementType == EasyConnect.GlobalData.ElementType.MasterStation)
            {
                // Digital and analog input each give one entry and any other basic type gives
                // none, so only those two can be mapped.
                rowDataTypeCount = SNMPSlaveRowDataType.GetRowDataTypeList(basicType).Count;
            }
            else if (mapFromRowObj.Parent.ElementType == EasyConnect.GlobalData.ElementType.SlaveStation)
            {
                throw new Exception(Resource.youcannotmapthisprofilerowbecause + " " + this.ProtocolName + " " + Resource.doesnotsupportslavetoslavemapping);
            }
            return rowDataTypeCount > 0;
        }
    }
}
