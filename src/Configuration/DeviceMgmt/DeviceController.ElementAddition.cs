/*
 * Creates child elements in a device configuration tree and keeps two stores in step: the
 * in-memory htObjects lookup, keyed by element key, and the device XML held by devXmlCtrlr.
 * AddElement finds the parent by key, picks a number for the new element (channel, R/T channel or
 * station), asks objCtrlr to build it, then registers it in htObjects before inserting it into the
 * XML. Some element kinds get extra work afterwards: port re-application on the SYNC3000S12
 * family, event logger and meter API setup, HSB interfaces, or default profile rows. The smaller
 * methods give callers direct upsert, remove and XML insert/remove access to the same two stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using log4net;

using EasyConnect;
using EasyConnect.GlobalData;


using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.Converters;


using EasyConnect.DBManagement;
using EasyConnect.DBManagement.XMLManagement;         

using System.Xml.Serialization;
using System.Data.SQLite;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        /// <summary>
        /// Returns null when objCtrlr fails to create the element or when elementType has no case
        /// in the switch; in those cases neither store is touched except that numbers may already
        /// have been drawn from the counters.
        /// </summary>
        public GenericObject AddElement(string parentKey, ElementType elementType, string type)
        {
            GenericObject parentObj = htObjects[parentKey];
            GenericObject newObj = null;

            int channelNo;
            int RchannelNo;
            int TchannelNo;
            uint stationNo;
            switch (elementType)
            {
                case ElementType.Channel:
                    // LogicEngineMaster and GlobalMaster channels take fixed numbers 254 and 253;
                    // every other channel takes the converter's next free channel number.
                    if (type == "LogicEngineMaster")
                        channelNo = 254;
                    else if (type == ProtocolList.getProtocol("GlobalMaster"))
                        channelNo = 253;
                    else
                        channelNo = converterObj.GetNextChannelNo();

                    newObj = objCtrlr.CreateChannnel(parentObj, type, channelNo);
                    
                    if (newObj != null)
                    {
                        // Add throws on a key already present, unlike insertToHTObjects below,
                        // which overwrites.
                        htObjects.Add(newObj.Elementkey, newObj);
                        devXmlCtrlr.InsertToXML(parentObj, newObj);

                        // An event logger master channel sets the converter's event logger window
                        // tag, then rewrites the new channel's grandparent node in the XML so that
                        // node carries the change.
                        if (newObj.ProtocolType == ProtocolList.getProtocol("Event_Logger_Master"))
                        {
                            converterObj.HandleEventLoggerWindowTag(true);
                            GenericObject converterNode = newObj.Parent.Parent;
                            devXmlCtrlr.ModifyElement(converterNode);
                        } 
                        // For these converter types the port parameter is passed back through
                        // ModifyParameter with its own current value, so the MODIFY handling for a
                        // port runs once for the new element; the modifiedParams output is not
                        // used.
                        if (converterObj.converterType == ConverterList.SYNC3000S12R6 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R4F1 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R2F2 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R4 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R2 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway ||
                                converterObj.converterType == ConverterList.SYNC3000S12R6PDC)
                        {
                            // {Ethernet0/1/Modbus_TCP/GPRS/LTE PORT Number Modification}
                            Parameter paramPortNo = null;
                            // "PORT" wins over "Port" when both exist; if neither exists the step
                            // is skipped.
                            if (newObj.Parameters.Contains("PORT"))
                            {
                                paramPortNo = (Parameter)newObj.Parameters["PORT"];
                            }
                            else if (newObj.Parameters.Contains("Port"))
                            {
                                paramPortNo = (Parameter)newObj.Parameters["Port"];
                            }
                            if (paramPortNo != null)
                            {
                                List<Parameter> modifiedParams = new List<Parameter>();
                                ModifyParameter(newObj.Elementkey, paramPortNo, paramPortNo.XmlInnerText, out modifiedParams, UpdateType.MODIFY);
                            }
                            // {Ethernet0/1/Modbus_TCP/GPRS/LTE PORT Number Modification}
                        }

                        //Meter API 
                        if (newObj.ProtocolType == ProtocolList.getProtocol("DLMS_API"))
                        {
                            ((DLMSApi)newObj).devCtlr = this;
                            // The back-reference to this controller is set before
                            // initiateMeterAPIs runs on the new DLMS API element, called here with
                            // false and 0.
                            initiateMeterAPIs(newObj, false, 0);
                        }
                    }

                    break;

                case ElementType.RChannel:
                    // R and T channel numbers come from the parent, so the parent must be a
                    // Channel or the cast throws InvalidCastException.
                    RchannelNo = ((Channel)parentObj).GetNextRChannelNo();
                    newObj = objCtrlr.CreateR_Channnel(parentObj, type, RchannelNo);
                    if (newObj != null)
                    {
                        htObjects.Add(newObj.Elementkey, newObj);
                        devXmlCtrlr.InsertToXML(parentObj, newObj);
                    }
                    break;

                case ElementType.TChannel:
                    TchannelNo = ((Channel)parentObj).GetNextTChannelNo();
                    newObj = objCtrlr.CreateT_Channnel(parentObj, type, TchannelNo);
                    if (newObj != null)
                    {
                        htObjects.Add(newObj.Elementkey, newObj);
                        devXmlCtrlr.InsertToXML(parentObj, newObj);
                    }
                    break;

                // Input and Output stations draw from the same converter station counter as the
                // master and slave stations below.
                case ElementType.Input:
                case ElementType.Output:
                    stationNo = converterObj.GetNextStationNo();
                    newObj = objCtrlr.CreateStation(elementType, parentObj, type, stationNo);
                    if (newObj != null)
                    {
                        htObjects.Add(newObj.Elementkey, newObj);
                        devXmlCtrlr.InsertToXML(parentObj, newObj);

                        if (converterObj.converterType == ConverterList.SYNC3000S12R6 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R4F1 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R2F2 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R4 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R2 ||
                                converterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway ||
                                converterObj.converterType == ConverterList.SYNC3000S12R6PDC)
                        {
                            // {Ethernet0/1/Modbus_TCP/GPRS/LTE PORT Number Modification}
                            Parameter paramPortNo = null;
                            if (newObj.Parameters.Contains("PORT"))
                            {
                                paramPortNo = (Parameter)newObj.Parameters["PORT"];
                            }
                            else if (newObj.Parameters.Contains("Port"))
                            {
                                paramPortNo = (Parameter)newObj.Parameters["Port"];
                            }
                            if (paramPortNo != null)
                            {
                                List<Parameter> modifiedParams = new List<Parameter>();
                                ModifyParameter(newObj.Elementkey, paramPortNo, paramPortNo.XmlInnerText, out modifiedParams, UpdateType.MODIFY);
                            }
                            // {Ethernet0/1/Modbus_TCP/GPRS/LTE PORT Number Modification}
                        }
                    }
                    break;

                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                case ElementType.Server:
                case ElementType.Client:
                    // LogicEngineMaster and GlobalMaster stations get 65535 and 65534, the two
                    // highest 16-bit values; others take the next converter station number.
                    if (type == ProtocolList.getProtocol("LogicEngineMaster"))
                        stationNo = 65535;
                    else if (type == ProtocolList.getProtocol("GlobalMaster"))
                        stationNo = 65534;
                    else
                        stationNo = converterObj.GetNextStationNo();

                    // Unlike the Input/Output call, this overload also receives the controller
                    // itself.
                    newObj = objCtrlr.CreateStation(this, elementType, parentObj, type, stationNo);
                    if (newObj != null)
                    {

                        htObjects.Add(newObj.Elementkey, newObj);
                        devXmlCtrlr.InsertToXML(parentObj, newObj);

                        if (newObj.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                        {
                            // HSB interfaces are created only after the HSB master is already in
                            // htObjects and the XML.
                            CreateHSBInterfaces(newObj);
                        }
                    }
                    break;

                case ElementType.Profile:
                    // The profile is built from the parent's protocol type; the type argument is
                    // ignored here.
                    newObj = objCtrlr.CreateProfile(parentObj, parentObj.ProtocolType);
                    if (newObj != null)
                    {
                        htObjects.Add(newObj.Elementkey, newObj);
                        devXmlCtrlr.InsertToXML(parentObj, newObj);


                        Boolean hasZloopRow = false;
                        Boolean hasZloop = false;

                        Boolean useZloopIRowsBool = false;
                        // Scans the parent station's children. A ZLOOP child sets hasZloop, and
                        // its ZLOOP parameter equal to "1" enables default ZLOOP rows. Existing
                        // ZLOOPX or ZLOOPR rows are registered again and inserted under the
                        // parent; Add throws if such a row is already in htObjects.
                        foreach (GenericObject childObj in ((Station)parentObj).ChildList)
                        {
                            if (childObj.ElementType == EasyConnect.GlobalData.ElementType.ZLOOP)
                            {
                                hasZloop = true;

                                if (((Parameter)childObj.Parameters["ZLOOP"]).XmlInnerText == "1")
                                {
                                    useZloopIRowsBool = true;
                                }
                            }

                            if (childObj.ElementType == EasyConnect.GlobalData.ElementType.ProfileRow)
                            {
                                if (((Row)childObj).rowType == RowType.ZLOOPX ||
                                    ((Row)childObj).rowType == RowType.ZLOOPR)
                                {
                                    hasZloopRow = true;

                                    htObjects.Add(childObj.Elementkey, childObj);
                                    devXmlCtrlr.InsertToXML(parentObj, childObj);
                                }
                            }
                        }

                        // Example: a ZLOOP child with parameter "1" and no ZLOOPX/ZLOOPR rows gets
                        // the station's default ZLOOP rows; with parameter "0", or with any such
                        // row present, nothing is added.
                        if (useZloopIRowsBool && hasZloop == true && hasZloopRow == false)
                        {
                            List<Row> defaultRows = ((Station)parentObj).addDefaultZloopRows();
                            foreach (Row row in defaultRows)
                            {
                                htObjects.Add(row.Elementkey, row);
                                devXmlCtrlr.InsertToXML(parentObj, row);
                            }
                        }

                        // Each default row gets master-specific and logic parameters. IEC 1107
                        // rows are also saved with the station's next row number. The point alias
                        // name is saved before the row is registered, inserted into the XML and
                        // flagged as modified.
                        List<Row> rows = ((Station)parentObj).AddDefaultRows();
                        foreach (Row row in rows)
                        {

                            row.addMasterSpecificParameters();
                            row.addLogicParameters((Station)parentObj, true);
                            if (row.ProtocolType == ProtocolList.getProtocol("IEC_1107_Master"))
                                row.Save((Station)parentObj, ((Station)parentObj).GetNextRowNo(true), false);

                            row.savePointAliasName();

                            htObjects.Add(row.Elementkey, row);
                            devXmlCtrlr.InsertToXML(parentObj, row);
                            row.isModified = true;
                        }

                        // Sets a shared flag telling grid views that their rows need refreshing
                        // after the new rows.
                        EventAlarmConstants.refreshDGVRows = true;
                    }

                    break;

                case ElementType.HMIPage:
                    // HMI pages go into htObjects only, never into the device XML.
                    newObj = objCtrlr.CreateHMIPage(htObjects[parentKey], type);

                    if (newObj != null)
                    {
                        htObjects.Add(newObj.Elementkey, newObj);
                    }

                    break;
            }

            return newObj;
        }        

        /// <summary>
        /// Upsert: replaces the value for an existing key instead of throwing as Add does.
        /// </summary>
        public void insertToHTObjects(string key, GenericObject value)
        {
            if (htObjects.ContainsKey(key))
            {
                htObjects[key] = value;
            }
            else
            {
                htObjects.Add(key, value);
            }
        }

        /// <summary>
        /// Does nothing when the key is absent.
        /// </summary>
        public void removeFromHTObjects(string key)
        {
            if (htObjects.ContainsKey(key))
                htObjects.Remove(key);
        }

        /// <summary>
        /// Inserts the card into the XML with a null parent and does not add it to htObjects.
        /// </summary>
        public void insertCardParameters(GenericObject card)
        {
            devXmlCtrlr.InsertToXML(null, card);
        }

        public void deleteCardParameters(GenericObject card)
        {
            devXmlCtrlr.Remove(card);
        }

        /// <summary>
        /// The decision is left entirely to the current converter object.
        /// </summary>
        public Boolean CanModifyConverter(ConverterList modifyTo)
        {
            return converterObj.CanModify(modifyTo);
        }
    }
}
