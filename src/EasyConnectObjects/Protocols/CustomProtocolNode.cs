/*
 * Represents one node of a custom protocol device, built under a channel and kept as a station in
 * the configuration tree. The constructor turns a Server or Client element type into a slave or
 * master station, gives the node a key from its parent's device ID and fills its parameters from
 * the protocol's list for that station type. CanMap decides whether rows from another master or
 * slave station may be mapped onto this node by checking that matching row data types exist.
 * IsRowOverlapped guards new rows against address range limits and clashes with existing rows in
 * the same group, reporting any problem by throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Class for containing "Node" levels for a CustomProtocol device
    /// </summary>
    internal class CustomProtocolNode : Station
    {
        /// <summary>
        /// Adds the new node to the parent's child list and loads its parameters; stationNo becomes
        /// both StationNo and the number in the name "Node_" followed by the number.
        /// </summary>
        public CustomProtocolNode(GenericObject parent,uint stationNo, string protocolName,ElementType eletype)
        {
            // A Server parent yields a slave station and a Client parent yields a master station;
            // any other type is kept as passed in.
            if (eletype == ElementType.Server)
                this.ElementType = ElementType.SlaveStation;
            else if (eletype == ElementType.Client)
                this.ElementType = ElementType.MasterStation;
            else
                this.ElementType = eletype;
            
            this.ProtocolType = ProtocolList.getProtocol(protocolName);
            this.ProtocolName = ProtocolList.getProtocolName(protocolName);
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key mixes the resolved station type, the protocol type and the parent's device
            // ID, so it depends on the mapping above being done first.
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
            this.StationNo = stationNo;
            this.Name = "Node_" + stationNo;
            this.displayName = Name;

            this.Parent = parent;
            parent.ChildList.Add(this);
            initParameters();
        }

        /// <summary>
        /// Method to Initialize the CustomProtocol Node Parameters
        /// </summary>
        private void initParameters()
        {
            // The ObjectType is found by name from the element type, so ObjectType must have a
            // member with the same name, such as SlaveStation; otherwise Enum.Parse throws
            // ArgumentException.
            ObjectType objType = (ObjectType)Enum.Parse(typeof(ObjectType), this.ElementType.ToString());
            List<Parameter> paramList = ProtocolConstants.getCustomProtocolParamList(ProtocolName, objType);
            this.Parameters = new Hashtable();
            foreach (Parameter param in paramList)
            {
                this.Parameters.Add(param.Key, param);
            }

            // When the protocol defines NODENO, it is set in both cell and XML to the station
            // number, so node 5 shows and saves "5".
            if (this.Parameters.ContainsKey("NODENO"))
            {
                ((Parameter)this.Parameters["NODENO"]).XmlInnerText = ((Parameter)this.Parameters["NODENO"]).CellValue = StationNo.ToString();
            }
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Node parameters have no dependents here, so the list returned is always empty and
            // every edit is simply stored.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }


        /// <summary>
        /// Returns true only when there is at least one custom protocol row data type for the
        /// source row's case; a source row under any parent other than a master or slave station
        /// gives false.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            int checkCount = 0;
            BasicTypes basicType = mapFromRowObj.BasicType;

            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                // From a master station, the source row's own basic type is looked up.
                checkCount = (CustomProtocolRowDataType.GetRowDataTypeList(mapFromRowObj.BasicType).Count);
            }

            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                // From a slave station, output types are matched to their input counterparts:
                // DIGITAL_OUTPUT checks the DIGITAL_INPUT list and ANALOG_OUTPUT the ANALOG_INPUT
                // list, while any other slave row type leaves the count at zero.
                if (basicType == BasicTypes.DIGITAL_OUTPUT)
                {
                    checkCount = (CustomProtocolRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count);
                }
                else if (basicType == BasicTypes.ANALOG_OUTPUT)
                {
                    checkCount = (CustomProtocolRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count);
                }
            }
            return checkCount > 0 ? true : false;
        }

        /// <summary>
        /// Reports every problem by throwing an Exception with a readable message rather than by
        /// returning true, so callers must catch it; false means the row fits.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            //To check whether the row to be added is exceeding the allowed range
            //Get the Start Address and Length of the Row
            overlapWith = null;
            Parameter startPara = ((Parameter)row.Parameters["START"]);
            // The allowed address limits come from the first display range of the row's START
            // parameter.
            TextBoxRange textBoxRange = ((TextBoxRange)startPara.DisplayList[0]);
            long curRowStart = Convert.ToInt64(startPara.XmlInnerText);
            // The end is inclusive: START 100 with NPOINTS 10 covers 100 to 109, and if the limit
            // is 105 this throws before any other row is compared.
            long curRowEnd = curRowStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;
            if (curRowEnd > textBoxRange.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + curRowStart + " - " + curRowEnd + " " + Resource.exceedstherangeofaddress + " " + textBoxRange.minRange + " - " + textBoxRange.maxRange);
            }

            foreach (GenericObject child in this.ChildList)
            {
                if (child is Row)
                {
                    // Only rows with the same GPC value are compared, so equal address ranges in
                    // different GPC groups are allowed.
                    if (((Parameter)child.Parameters["GPC"]).XmlInnerText != ((Parameter)row.Parameters["GPC"]).XmlInnerText)
                    { continue; }
                    //Comparing the row-start-varbl-Addr with it-self
                    if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == child.Elementkey)
                    {
                        continue;
                    }

                    // Each child's range is inclusive in the same way; against a child covering
                    // 105 to 120, a new row covering 100 to 109 clashes, while one covering 121 to
                    // 130 does not.
                    long childStart = Convert.ToInt64(((Parameter)child.Parameters["START"]).XmlInnerText);
                    long childEnd = childStart + Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) - 1;

                    // Rows whose address ranges share any address count as a clash.
                    if (curRowStart <= childEnd && curRowEnd >= childStart)
                    {
                        overlapWith = (Row)child;
                        // The message depends on which side is a profile row: a profile row
                        // hitting a mapping row, a mapping row hitting a profile, or two rows of
                        // the same kind, which gives both ranges.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + curRowStart + " - " + curRowEnd + " " + Resource.overlapswithanalreadyconfiguredrowinthe + " " + ProtocolName + " " + displayName + " Mapping.");
                        }
                        if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + curRowStart + " - " + curRowEnd + " " + Resource.overlapswithanalreadyconfiguredrowinthe + " Profile " + child.Name + " of " + displayName + " " + ProtocolName + ".");
                        }
                        throw new Exception(Resource.theselectedrange + " " + curRowStart + " - " + curRowEnd + " " + Resource.isoverlappedwithrange + " " + childStart + " - " + childEnd);
                    }
                }
            }
            // Reached only when no row in the same GPC group shares an address with the new range.
            return false;
        }
    }
}
