/*
 * Implements the device controller's upkeep of event-and-alarm data-log entries, change logging
 * for profile rows, and tree maintenance for counters, IEC 103 points, special functions, C37.118
 * stream nodes and PDC events. The event-and-alarm methods find the EventsAndAlarms node under the
 * ProtocolConfiguration child of converterObj. They then remove or renumber its EventsAndAlarmsRow
 * children by their gpID range and report each change to the fclsEventsAndAlarms instance for the
 * device. When the row belongs to a master station, they also apply the same range to the
 * DataLogConfig table through EventAndAlarmDB. The other methods keep the htObjects key map, the
 * in-memory child lists and the device XML in step, so a node added or removed in one is usually
 * added to or removed from the others.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;

using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;

using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;

using EasyConnect.EasyConnectObjects.Converters;

using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.UserInterface;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.ExcelManagement;

using EasyConnect.DBManagement.LogManagament;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;

using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration;
using EasyConnect.UserInterface.Configuration.DeviceMgmt;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        #region "Event And Alarm"
        /// <summary>
        /// Removes data-log points tied to a profile row and covering the gpID range that starts at
        /// row.RowNumber. With ismodify false, it removes the whole range [RowNumber, RowNumber +
        /// NPOINTS). With ismodify true, prevNpnts is the old point count, and only the tail that a
        /// smaller NPOINTS left behind is removed. For example, RowNumber 10, NPOINTS 3 and
        /// ismodify false removes gpIDs 10, 11 and 12.
        /// </summary>
        public void DeleteEventAndAlarmEntry(Row row, bool ismodify, int prevNpnts)
        {
            GenericObject proConfigObj = null;
            GenericObject eventAndAlarms = null;
            GenericObject EAdb = null;
            int noOfdatalogs = 0;
            // Defaults to one point when the row has no NPOINTS parameter, so a plain row still
            // covers its own gpID.
            int noOfPoints = 1;
            Parameter nPointsparam = ((Parameter)row.Parameters["NPOINTS"]);
            if (nPointsparam != null)
            {
                noOfPoints = Convert.ToInt32(nPointsparam.XmlInnerText);
            }
            int lowerlimit = row.RowNumber;

            GenericObject curChild;
            foreach (GenericObject child in converterObj.ChildList)
            {
                curChild = (GenericObject)child;
                if (curChild.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                {
                    proConfigObj = curChild;
                    break;
                }
            }

            if (proConfigObj != null)
            {
                // The events node sits one level down, inside a Globals child. The inner break
                // leaves only the inner loop, so the outer loop keeps scanning the other children
                // of the protocol configuration.
                foreach (GenericObject child in proConfigObj.ChildList)
                {
                    curChild = (GenericObject)child;
                    if (curChild.ElementType == GlobalData.ElementType.Globals)
                    {
                        foreach (GenericObject child1 in curChild.ChildList)
                        {
                            if (child1.ElementType == GlobalData.ElementType.EventsAndAlarms)
                            {
                                eventAndAlarms = child1;
                                break;
                            }
                        }
                    }

                }
            }

            // Without an events node nothing is deleted, neither in the tree nor in the
            // DataLogConfig table.
            if (eventAndAlarms != null)
            {
                EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration.fclsEventsAndAlarms evtandalrms = EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration.fclsEventsAndAlarms.Instance(devID, configCtrlr, eventAndAlarms.Elementkey, true);
                if (ismodify == false)
                {
                    // The EventsAndAlarmDB child is optional; when it is absent, the rows are
                    // still removed from the tree and the form, but deleteConfiguredRows is not
                    // called.
                    foreach (GenericObject child in eventAndAlarms.ChildList)
                    {
                        curChild = (GenericObject)child;
                        if (curChild.ElementType == GlobalData.ElementType.EventsAndAlarmDB)
                        {
                            EAdb = curChild;
                            break;
                        }
                    }

                    // Walks the list backwards because matching children are removed during the
                    // walk; going forwards would skip the element after each removal.
                    for (int i = eventAndAlarms.ChildList.Count - 1; i >= 0; i--)
                    {
                        curChild = (GenericObject)eventAndAlarms.ChildList[i];
                        if (curChild.ElementType == GlobalData.ElementType.EventsAndAlarmsRow)
                        {
                            int rowNum = (Convert.ToInt32(((Parameter)curChild.Parameters["gpID"]).XmlInnerText));
                            // A half-open range check. With lowerlimit 10 and noOfPoints 3, gpIDs
                            // 10 to 12 match and 13 does not.
                            if (rowNum >= lowerlimit && rowNum < (lowerlimit + noOfPoints))
                            {
                                eventAndAlarms.ChildList.Remove(curChild);

                                // Tells the events-and-alarms form to drop the point, passing the
                                // removed row's pointNum with a REMOVE update.
                                evtandalrms.updateEventAlarmRowlist((((DataLoggngRow)((object)curChild)).pointNum), 0, GlobalData.UpdateType.REMOVE);
                                if (EAdb != null)
                                    noOfdatalogs += Convert.ToInt32(((EventAndAlarmDB)((object)EAdb)).deleteConfiguredRows(((DataLoggngRow)(object)curChild)));
                            }
                        }
                    }
                    // Only rows under a master station also have their DataLogConfig records
                    // deleted by gpID range, keyed by devID.
                    if (row.Parent.ElementType == ElementType.MasterStation)
                    {
                        int value1 = row.RowNumber;
                        // Both bounds are inclusive here: with RowNumber 10 and 3 points, the call
                        // receives 10 and 12, the same gpIDs removed from the tree above.
                        EventAndAlarmDB.deleteRows((long)value1, value1 + noOfPoints - 1, "DataLogConfig", devID);
                        
                    }

                }
                else
                {
                    foreach (GenericObject child in eventAndAlarms.ChildList)
                    {
                        curChild = (GenericObject)child;
                        if (curChild.ElementType == GlobalData.ElementType.EventsAndAlarmDB)
                        {
                            EAdb = curChild;
                            break;
                        }
                    }

                    for (int i = eventAndAlarms.ChildList.Count - 1; i >= 0; i--)
                    {
                        curChild = (GenericObject)eventAndAlarms.ChildList[i];
                        if (curChild.ElementType == GlobalData.ElementType.EventsAndAlarmsRow)
                        {
                            int rowNum = (Convert.ToInt32(((Parameter)curChild.Parameters["gpID"]).XmlInnerText));
                            // Matches the points beyond the new count up to the old one. With
                            // lowerlimit 10, NPOINTS 2 and prevNpnts 5, gpIDs 12, 13 and 14 are
                            // removed.
                            if (rowNum >= (lowerlimit + noOfPoints) && rowNum < (lowerlimit + prevNpnts))
                            {
                                eventAndAlarms.ChildList.Remove(curChild);

                                evtandalrms.updateEventAlarmRowlist((((DataLoggngRow)((object)curChild)).pointNum), 0, GlobalData.UpdateType.REMOVE);
                                if (EAdb != null)
                                    noOfdatalogs += Convert.ToInt32(((EventAndAlarmDB)((object)EAdb)).deleteConfiguredRows(((DataLoggngRow)(object)curChild)));
                            }
                        }
                    }
                    if (row.Parent.ElementType == ElementType.MasterStation)
                    {
                        int value1 = row.RowNumber;
                        // The same tail in inclusive form: 10 + 2 = 12 up to 10 + 5 - 1 = 14.
                        EventAndAlarmDB.deleteRows((long)(value1 + noOfPoints), value1 + prevNpnts - 1, "DataLogConfig", devID);
                       
                    }
                }
            }
        }

        /// <summary>
        /// 1. Profile NPOINTS property Modified
        /// 2. ProfileRow Number Modified when datalog points are present
        /// 3. ProfileRow Name Modified when datalog points are present
        /// </summary>
        /// <param name="row"></param>
        /// <param name="prevNpnts"></param>
        /// <param name="oldRowNum"></param>
        /// <param name="errorNo"></param>
        public void ModifyEventAndAlarmEntry(Row row, int prevNpnts, long oldRowNum, EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.ErrorNumber errorNo)
        {
            // Unlike DeleteEventAndAlarmEntry, this method looks for EventsAndAlarms directly
            // among the ProtocolConfiguration children, not inside a Globals node.
            GenericObject proConfigObj = null;
            GenericObject eventAndAlarms = null;
            GenericObject EAdb = null;
            int noOfdatalogs = 0;
            GenericObject curChild;
            foreach (GenericObject child in converterObj.ChildList)
            {
                curChild = (GenericObject)child;
                if (curChild.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                {
                    proConfigObj = curChild;
                    break;
                }
            }

            if (proConfigObj != null)
            {
                foreach (GenericObject child in proConfigObj.ChildList)
                {
                    curChild = (GenericObject)child;
                    if (curChild.ElementType == GlobalData.ElementType.EventsAndAlarms)
                    {
                        eventAndAlarms = curChild;
                        break;
                    }

                }
            }
            if (eventAndAlarms != null)
            {
                foreach (GenericObject child in eventAndAlarms.ChildList)
                {
                    curChild = (GenericObject)child;
                    if (curChild.ElementType == GlobalData.ElementType.EventsAndAlarmDB)
                    {
                        EAdb = curChild;
                        break;
                    }
                }
                EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration.fclsEventsAndAlarms evtandalrms = EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration.fclsEventsAndAlarms.Instance(devID, configCtrlr, eventAndAlarms.Elementkey, true);
                // errorNo selects the kind of change. GPC_NO_ERROR and unknown values do nothing.
                // GPCNO_MISMATCH drops the points of the old row number. NPOINTS_MISMATCH trims
                // and renumbers. ALIASNAME_MISMATCH renames tag names.
                switch (errorNo)
                {
                    case EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.ErrorNumber.GPC_NO_ERROR:
                        break;
                    // The row number changed, so every point in the old range [oldRowNum,
                    // oldRowNum + prevNpnts) is removed from the tree, the form and the
                    // EventsAndAlarmDB child.
                    case EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.ErrorNumber.GPCNO_MISMATCH:

                        for (int i = eventAndAlarms.ChildList.Count - 1; i >= 0; i--)
                        {
                            curChild = (GenericObject)eventAndAlarms.ChildList[i];
                            if (curChild.ElementType == GlobalData.ElementType.EventsAndAlarmsRow)
                            {
                                int rowNum = (Convert.ToInt32(((Parameter)curChild.Parameters["gpID"]).XmlInnerText));
                                if (rowNum >= oldRowNum && rowNum < (oldRowNum + prevNpnts))
                                {
                                    eventAndAlarms.ChildList.Remove(curChild);
                                    evtandalrms.updateEventAlarmRowlist((((DataLoggngRow)((object)curChild)).pointNum), 0, GlobalData.UpdateType.REMOVE);
                                    if (EAdb != null)
                                        noOfdatalogs += Convert.ToInt32(((EventAndAlarmDB)((object)EAdb)).deleteConfiguredRows(((DataLoggngRow)(object)curChild)));
                                }
                            }
                        }
                        if (row.Parent.ElementType == ElementType.MasterStation)
                        {
                            for (int value = 0; value < prevNpnts; value++)
                            {
                                // The delete range is based on oldRowNum, as the tree removal
                                // above is.
                                EventAndAlarmDB.deleteRows(oldRowNum, (int)oldRowNum + prevNpnts - 1, "DataLogConfig", devID);
                            }
                        }
                        break;

                    // Handles a changed NPOINTS and a moved row in one pass: first it trims points
                    // past the new count, then it renumbers what remains if RowNumber differs from
                    // oldRowNum.
                    case EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.ErrorNumber.NPOINTS_MISMATCH:
                        //Deletion for NPOINT change

                        Parameter npointParam = (Parameter)row.Parameters["NPOINTS"];
                        // Treats a missing or empty NPOINTS as one point, the same default the
                        // deletion method uses.
                        long npoint = 1;
                        if (npointParam != null && !(String.IsNullOrEmpty(npointParam.XmlInnerText)))
                            npoint = Convert.ToInt64(npointParam.XmlInnerText);

                        //Delete Data if NPOINTS Decreased, else do nothing
                        if (npoint < prevNpnts)
                        {
                            for (int i = eventAndAlarms.ChildList.Count - 1; i >= 0; i--)
                            {
                                curChild = (GenericObject)eventAndAlarms.ChildList[i];
                                if (curChild.ElementType == GlobalData.ElementType.EventsAndAlarmsRow)
                                {
                                    int rowNum = (Convert.ToInt32(((Parameter)curChild.Parameters["gpID"]).XmlInnerText));
                                    // The trimmed range is still measured from oldRowNum. With
                                    // oldRowNum 10, prevNpnts 5 and npoint 3, gpIDs 13 and 14 are
                                    // removed.
                                    if (rowNum >= (oldRowNum + npoint) && rowNum < (oldRowNum + prevNpnts))
                                    {
                                        eventAndAlarms.ChildList.Remove(curChild);
                                        evtandalrms.updateEventAlarmRowlist((((DataLoggngRow)((object)curChild)).pointNum), 0, GlobalData.UpdateType.REMOVE);
                                        if (EAdb != null)
                                            ((EventAndAlarmDB)((object)EAdb)).deleteConfiguredRows(((DataLoggngRow)(object)curChild));
                                    }
                                }
                            }
                            if (row.Parent.ElementType == ElementType.MasterStation)
                            {
                                int value1 = (int)oldRowNum;
                                // Deletes the same trimmed gpIDs from DataLogConfig, from 13 to 14
                                // inclusive in that example.
                                EventAndAlarmDB.deleteRows((long)value1 + npoint, value1 + prevNpnts - 1, "DataLogConfig", devID);
                            }
                        }
                        //Update Data if Row Changed for Same Profile
                        if (row.RowNumber != oldRowNum)
                        {
                            List<string> queryList = new List<string>();
                            Hashtable htUpdatedValues = new Hashtable();
                            // Builds one UPDATE per point for all prevNpnts points, together with
                            // a map from old gpID to new gpID that is used to renumber the tree
                            // rows.
                            for (int i = 0; i < prevNpnts; i++)
                            {
                                // When the row moves to a higher number the list is reversed
                                // below, so an updated gpID never matches a later where clause.
                                queryList.Add("update DataLogConfig set gpID= " + (row.RowNumber + i) + " where gpID=" + (oldRowNum + i));
                                // Keys are boxed longs because oldRowNum is long. That is why the
                                // lookups below cast pointNum to long: a boxed int key would not
                                // equal a boxed long in a Hashtable.
                                htUpdatedValues.Add(oldRowNum + i, (row.RowNumber + i));
                            }
                            // Example: moving from gpID 5 to 7 with 3 points gives 5→7, 6→8 and
                            // 7→9. Reversed, 7→9 runs first, so the row that 5→7 creates is not
                            // moved again.
                            if (row.RowNumber > oldRowNum)
                                queryList.Reverse();
                            // Renumbers only EventsAndAlarmsRow children whose pointNum is an old
                            // gpID in the map. The form is told about each old→new pair with
                            // MODIFY before the row's pointNum is overwritten.
                            foreach (GenericObject child in eventAndAlarms.ChildList)
                            {
                                if (child.ElementType == GlobalData.ElementType.EventsAndAlarmsRow
                                    && htUpdatedValues.ContainsKey((long)((DataLoggngRow)((object)child)).pointNum))
                                {
                                    int oldPointNum = ((DataLoggngRow)((object)child)).pointNum;
                                    evtandalrms.updateEventAlarmRowlist(oldPointNum, Convert.ToInt32(htUpdatedValues[(long)oldPointNum].ToString()), GlobalData.UpdateType.MODIFY);
                                    ((DataLoggngRow)((object)child)).pointNum = (int)htUpdatedValues[(long)oldPointNum];
                                }
                            }
                            // The database is updated after the tree is renumbered, in one
                            // updateDB call holding the whole ordered query list.
                            EventAndAlarmDB.updateDB(queryList, devID);
                        }
                        break;
                    // NAME holds one alias per point, separated by ':'. Point i gets names[i] as
                    // the tagName of the record with gpID RowNumber + i.
                    case EasyConnect.EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.ErrorNumber.ALIASNAME_MISMATCH:
                        List<string> list = new List<string>();
                        Parameter pmName = (Parameter)row.Parameters["NAME"];
                        Parameter pmNpnts = (Parameter)row.Parameters["NPOINTS"];
                        long npnt = 1;
                        if (pmNpnts != null && !(String.IsNullOrEmpty(pmNpnts.XmlInnerText)))
                            npnt = Convert.ToInt64(pmNpnts.XmlInnerText);
                        if (pmName != null)
                        {
                            string[] names = pmName.XmlInnerText.Split(':');
                            for (int i = 0; i < npnt; i++)
                            {
                                // Doubling each single quote keeps a quote in a name from ending
                                // the SQL string literal.
                                list.Add("update DataLogConfig set tagName= '" + names[i].Replace("'", "''") + "' where gpID=" + (row.RowNumber + i));
                            }
                            EventAndAlarmDB.updateDB(list, devID);
                        }
                        break;
                    default:
                        break;

                }

            }
        }

        /// <summary>
        /// Deletes the events and alarms database folder of the device
        /// </summary>
        private void DeleteEventAndAlarmDB()
        {
            // Deletes recursively, so every file and subfolder inside the device's
            // events-and-alarms folder goes with it. If the folder is absent, nothing is done.
            if (Directory.Exists(ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID)))
                Directory.Delete(ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID), true);
        }
        #endregion

        /// <summary>
        /// Writes a log entry for an added profile row
        /// </summary> <param name="row"></param>
        private void AddProfileandMappedRow(Row row)
        {

            FileLogStruct fileLogStruct = new FileLogStruct();
            // The log path is the row's tree path joined to its name with '-'.
            fileLogStruct.path = configCtrlr.getTreePath(row.Elementkey) + "-" + row.Name;
            string[] tokens = fileLogStruct.path.Split('.');
            // The last dot-separated token is the item, and the text before its dot is the
            // container. For path "A.B.C-Row1", the description reads added, "C-Row1", to, then
            // "A.B".
            fileLogStruct.description = Resource.added + " " + tokens[tokens.Length - 1] + " " + Resource.to + " " + fileLogStruct.path.Substring(0, fileLogStruct.path.Length - tokens[tokens.Length - 1].Length - 1);
            fileLogStruct.type = FileLogData.EVENT;
            LogController logCtrl = EasyConnect.DBManagement.LogManagament.LogController.Instance();
            logCtrl.writeLog(fileLogStruct);
        }

        /// <summary>
        /// Writes a log entry for a modified parameter of a profile row
        /// </summary>
        /// <param name="row"></param>
        /// <param name="oldDisplayValue"></param>
        /// <param name="param"></param>
        private void ModifyProfileandMappedRow(Row row, String oldDisplayValue, Parameter param)
        {
            // Unlike the add entry, this goes through configCtrlr.writeToLogFile and records the
            // parameter with its old display value and its current CellValue.
            FileLogStruct fileLogStruct = new FileLogStruct();
            fileLogStruct.param = param;
            fileLogStruct.path = configCtrlr.getTreePath(row.Elementkey) + "-" + row.Name;
            fileLogStruct.type = FileLogData.DATA_MODIFIED;
            fileLogStruct.newXmlVal = param.CellValue;
            fileLogStruct.oldXmlVal = oldDisplayValue;
            configCtrlr.writeToLogFile(fileLogStruct);
        }


        public ProtocolConfigCtrlr getProtocolConfigCtrlr()
        {
            return this.protocolConfigCtrlr;
        }

        public DeviceXMLController getDeviceXMLCtrlr()
        {
            return this.devXmlCtrlr;
        }


        public Dictionary<string, GenericObject> getHTObjects()
        {
            return this.htObjects;
        }

        /// <summary>
        /// The station is looked up by key in htObjects and cast to Station, so the key must name a
        /// station object.
        /// </summary>
        public Row CreateNewDiagProfileRow(string stationKey, bool isDiagPoint, RowType rowType)
        {
            Station parent = (Station)htObjects[stationKey];
            return objCtrlr.GetNewProfileRow(parent, isDiagPoint, rowType, false);
        }



        public bool isSecureUserNumExists(GenericObject secureUser)
        {
            return ((SecureAuthUser)secureUser).isUserNumExists();
        }

        /// <summary>
        /// Save a Iec103 Digital Data
        /// </summary>
        /// <param name="stationKey"></param>
        /// <param name="dp"></param>
        public void save103DigitalPoint(String stationKey, IEC103DigitalPoints dp)
        {
            // Each save adds the point to htObjects before inserting it into the XML under the
            // station. Dictionary.Add throws on a key that is already present, and when it does,
            // the XML insert is not reached.
            Station parent = (Station)htObjects[stationKey];

            this.htObjects.Add(dp.Elementkey, dp);
            this.devXmlCtrlr.InsertToXML(parent, dp);

        }

        public void save103AnalogPoint(String stationKey, IEC103AnalogPoints dp)
        {
            Station parent = (Station)htObjects[stationKey];

            this.htObjects.Add(dp.Elementkey, dp);
            this.devXmlCtrlr.InsertToXML(parent, dp);

        }

        public void save103Points(String stationKey, GenericObject points)
        {
            Station parent = (Station)htObjects[stationKey];

            this.htObjects.Add(points.Elementkey, points);
            this.devXmlCtrlr.InsertToXML(parent, points);

        }

        /// <summary>
        /// addedCounterRows holds at most one IO counter per parent row key, so a second call for
        /// the same parent row does nothing.
        /// </summary>
        public void CreatreNewCounterRow(GenericObject parent, Row parentRow)
        {
            if (!addedCounterRows.ContainsKey(parentRow.Elementkey))
            {
                IOCounter counterRow = new IOCounter(parent, parentRow);

                Parameter counterRowName = ((Parameter)counterRow.Parameters["NAME"]);
                Parameter tempRowName = (Parameter)parentRow.Parameters["NAME"];
                // The counter is named after the parent row with the suffix "_IO Counter", and the
                // name is set both as the display value and as the XML text.
                counterRowName.CellValue = counterRowName.XmlInnerText = tempRowName.XmlInnerText + "_IO Counter";
                this.addedCounterRows.Add(parentRow.Elementkey, counterRow);
                // The counter row is always saved under GetStation(1), whichever station the
                // parent row is in.
                this.SaveProfileRow(GetStation(1).Elementkey, counterRow, false);
            }
        }

        /// <summary>
        /// Acts only when a counter was registered for this parent row. Any rows mapped to the
        /// counter are deleted first, after a warning box, and then the counter itself is removed
        /// through the protocol configuration controller and dropped from addedCounterRows.
        /// </summary>
        public void deleteCounterRow(Row parentRow)
        {
            IOCounter counter = (IOCounter)configCtrlr.getCounterRow(parentRow);
            if (this.addedCounterRows.ContainsKey(parentRow.Elementkey))
            {
                if (counter.MappedRows.Count > 0)
                {
                    MessageBox.Show(Resource.mappedrowforthecorrespondingcounterpointwillbedeleted, Resource.warning);
                    for (int i = 0; i < counter.MappedRows.Count; i++)
                    {
                        GenericObject curMappedRow = counter.MappedRows[i];
                        this.DeleteElement(curMappedRow.Elementkey);

                    }
                }
                this.getProtocolConfigCtrlr().DeleteElement(counter.Elementkey);
                this.addedCounterRows.Remove(parentRow.Elementkey);
            }
        }

        public void ExportLogicVariableList(string elementKey)
        {
            //Instantiating New Excel Manager
            if (this.devExcelCtrlr == null)
            {
                try
                {
                    this.devExcelCtrlr = new DeviceExcelController(this);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resource.thisfeaturerequiresmicrosoftexcelinyoursystem, Resource.error,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            GenericObject curObj = this.htObjects[elementKey];
            XmlDocument doc = (XmlDocument)this.devXmlCtrlr.getXMLDoc();
            // The export works on the whole device XML document and the converter object, not on
            // the object found under elementKey.
            this.devExcelCtrlr.ExportVariableListToExcel(doc, converterObj, devXmlCtrlr);

        }

        /// <summary>
        /// Each of these two checks is true when any channel of the device has the protocol type
        /// registered under the given name, and false when there are no channels.
        /// </summary>
        private bool isEventLoggerExists()
        {
            bool status = false;
            //Checking for EventLogger Existence
            foreach (Channel cnl in this.GetAllChannels())
            {
                if (cnl.ProtocolType == ProtocolList.getProtocol("Event_Logger_Master"))
                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        public bool isLogicEngineMasterExists()
        {
            bool status = false;
            //Checking for LogicEngineMaster Existence
            foreach (Channel cnl in this.GetAllChannels())
            {
                if (cnl.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Walks channels → master or slave stations → profile rows and strips every
        /// SpecialFunction child. Each one is also taken out of addedSpFunctions by its OFFSETNUM
        /// cell value and removed from the device XML.
        /// </summary>
        public void RemoveAllSpecialFunctions()
        {
            GenericObject proConfigObj = null;
            foreach (GenericObject child in converterObj.ChildList)
            {
                if (child.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                {
                    proConfigObj = child;
                    break;
                }
            }

            foreach (GenericObject channelChild in proConfigObj.ChildList)
            {
                if (channelChild.ElementType == GlobalData.ElementType.Channel && channelChild is Channel)
                {
                    foreach (GenericObject stationChild in channelChild.ChildList)
                    {
                        if ((stationChild.ElementType == GlobalData.ElementType.MasterStation
                            || stationChild.ElementType == GlobalData.ElementType.SlaveStation) && stationChild is Station)
                        {
                            foreach (GenericObject profileChild in stationChild.ChildList)
                            {
                                if (profileChild.ElementType == GlobalData.ElementType.ProfileRow && profileChild is Row)
                                {
                                    // A backward index walk, because children are removed from the
                                    // same list during the loop.
                                    for (int sfChild = profileChild.ChildList.Count - 1; sfChild >= 0; sfChild--)
                                    {
                                        GenericObject curChild = profileChild.ChildList[sfChild] as GenericObject;
                                        if (!(curChild is SpecialFunction))
                                            continue;
                                        this.addedSpFunctions.Remove(((Parameter)curChild.Parameters["OFFSETNUM"]).CellValue);

                                        // The XML node is removed before the in-memory child, so
                                        // both copies are gone before the next iteration.
                                        devXmlCtrlr.Remove(curChild);
                                        profileChild.ChildList.Remove(curChild);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts ProfileRow children of every station except GlobalMaster and LogicEngineMaster
        /// stations. Other kinds of children are not counted.
        /// </summary>
        public int getNoOfRowsConfigured()
        {
            int count = 0;
            List<Station> stationList = GetAllStations();
            foreach (Station station in stationList)
            {
                if (station.ProtocolType == ProtocolList.getProtocol("GlobalMaster")
                    || station.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
                    continue;
                foreach (GenericObject row in station.ChildList)
                {
                    if (row.ElementType == GlobalData.ElementType.ProfileRow)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
        #region "MasterStation"

        /// <summary>
        /// Takes the NODENO of a C37.118 master station and, in every C_37118_Slave station of each
        /// channel, removes the stream node data whose SNODENO equals it.
        /// </summary>
        private void removeC37StreamNodeData(Station MasterNode)
        {
            C37118MasterStation masterStation = (C37118MasterStation)MasterNode;
            string NODENO = ((Parameter)masterStation.Parameters["NODENO"]).XmlInnerText;
            int nodeNo;
            nodeNo = Convert.ToInt32(NODENO);
            GenericObject proConfigObj = null;
            foreach (GenericObject child in converterObj.ChildList)
            {
                if (child.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                {
                    proConfigObj = child;
                    break;
                }
            }

            foreach (GenericObject child in proConfigObj.ChildList)
            {
                if (child.ElementType == GlobalData.ElementType.Channel && child is Channel)
                {
                    foreach (GenericObject child1 in child.ChildList)
                    {
                        if (child1.ProtocolType == ProtocolList.getProtocol("C_37118_Slave") && child1 is Station)
                        {
                            C37118StreamStation streamstation = (C37118StreamStation)child1;
                            foreach (GenericObject nodedata in streamstation.ChildList)
                            {
                                if (nodedata is C37118StreamNodeData)
                                {
                                    C37118StreamNodeData streamnodedata = (C37118StreamNodeData)nodedata;
                                    Parameter SNODENO = (Parameter)streamnodedata.Parameters["SNODENO"];
                                    int snodeNo = Convert.ToInt32(SNODENO.XmlInnerText);
                                    // The break ends the enumeration right after the removal, so
                                    // the loop does not go on over the list it just changed. As a
                                    // result, at most one matching node is removed from each
                                    // stream station.
                                    if (nodeNo == snodeNo)
                                    {
                                        streamstation.ChildList.Remove(nodedata);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The object removed from the parent's child list is the one stored in htObjects under the
        /// event's key. It is followed by the map entry and then the XML node. An event whose key
        /// is not in htObjects is left untouched.
        /// </summary>
        public void deletePDCEvent(PDCEvents eventToDelete)
        {
            if (this.htObjects.ContainsKey(eventToDelete.Elementkey))
            {
                GenericObject tempPDCEvent = this.htObjects[eventToDelete.Elementkey];
                eventToDelete.Parent.ChildList.Remove(tempPDCEvent);
                this.htObjects.Remove(eventToDelete.Elementkey);


                this.devXmlCtrlr.removePDCEvents(eventToDelete);
            }
        }

        /// <summary>
        /// Removes each registered event from its parent and from htObjects, then makes a single
        /// removePDCEvents call for the station. Nothing happens when the station's EventCollection
        /// is empty.
        /// </summary>
        public void deletePDCEvents(C37118MasterStation station)
        {
            if (station.EventCollection.Count > 0)
            {
                GenericObject tempPDCEvent;

                foreach (PDCEvents eventToDelete in station.EventCollection)
                {
                    if (this.htObjects.ContainsKey(eventToDelete.Elementkey))
                    {
                        tempPDCEvent = this.htObjects[eventToDelete.Elementkey];
                        eventToDelete.Parent.ChildList.Remove(tempPDCEvent);
                        this.htObjects.Remove(eventToDelete.Elementkey);
                    }
                }
                this.devXmlCtrlr.removePDCEvents(station);
            }
        }



        /// <summary>
        /// Collects PMUs from the converter of the given deviceID, which may differ from this
        /// controller's converterObj. Only C_37118_Master channels whose master stations have a
        /// non-null DataSetSuper contribute, and the PMUs are added in channel, station and list
        /// order.
        /// </summary>
        public List<C37118MasterPMU> getAllPMUsUnderDevice(String deviceID)
        {
            List<C37118MasterPMU> allpmuList = new List<C37118MasterPMU>();
            Converter convr = configCtrlr.GetConverterObj(deviceID);
            foreach (Channel child in convr.GetAllChannels())
            {
                if (child.ProtocolType == ProtocolList.getProtocol("C_37118_Master"))
                {
                    foreach (GenericObject station in child.ChildList)
                    {
                        if (station is C37118MasterStation)
                        {
                            C37118MasterStation masterStation = (C37118MasterStation)station;
                            if (masterStation.DataSetCollection.DataSetSuper != null)
                            {
                                foreach (C37118MasterPMU pmu in masterStation.DataSetCollection.DataSetSuper.pmuList)
                                {
                                    allpmuList.Add(pmu);
                                }
                            }
                        }
                    }
                }
            }
            return allpmuList;
        }
    }
}
