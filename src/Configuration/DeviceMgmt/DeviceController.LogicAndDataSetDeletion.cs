/*
 * Blocks or cascades deletions in the device tree: it finds logic interface mapping rows whose
 * logic expressions refer to an element being deleted or renumbered, and it stops deletions that
 * would break GOOSE data sets. deleteLogicInterfaceRows looks the element up in htObjects and
 * scans every logic interface master station for rows whose expression refers to it.
 * getLogicRowListToDelete then follows chains of rows in the same station that refer to those
 * rows, and every collected row is passed to DeleteElement. isDateSetExist walks down from the
 * element to its IEC 61850 client publisher rows and calls dataSetExist, which matches each row's
 * three tag parameters against the data set tags of the GOOSE control blocks in the same station.
 * When a tag matches, it throws an exception whose message names the station, and it reports
 * progress to the shared progress bar form as it walks.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using log4net;
using ComponentFactory.Krypton.Toolkit;
using Excel = Microsoft.Office.Interop.Excel;
using EasyConnect.EasyConnectObjects;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// Holds the main controller object of the Config tool. All the common activites among different configuration controllers should be placed in this controller.
    /// </summary>
    public partial class DeviceController
    {
        /// <summary>
        /// isDelete chooses between a plain deletion check and an instance-number-change check. The
        /// change check also passes the old values from the protocol configuration controller and
        /// oldRowNum. The method returns true on every path, including when the key is unknown.
        /// </summary>
        public bool deleteLogicInterfaceRows(string elementKey, bool isDelete, long oldRowNum = -1)
        {
            // When an instance number of a row has changed, when a station is deleted, when a channel is deleted.
            List<Row> rowListToDelete = new List<Row>();
            // An unknown key leaves the list empty, so nothing is deleted.
            if (htObjects.ContainsKey(elementKey))
            {
                GenericObject obj = htObjects[elementKey];
                // For element types outside this set the list stays empty, and the final loop
                // deletes nothing.
                if (obj.ElementType == GlobalData.ElementType.Channel || obj.ElementType == GlobalData.ElementType.MasterStation || obj.ElementType == GlobalData.ElementType.SlaveStation || obj.ElementType == GlobalData.ElementType.Profile || obj.ElementType == GlobalData.ElementType.ProfileRow)
                {
                    List<Station> allStationList = GetAllStations();
                    if (isDelete)
                    {
                        foreach (Station stn in allStationList)
                        {
                            // Skips the element itself, stations that belong to a channel being
                            // deleted, and the station that owns a profile being deleted, because
                            // rows under those go away with their parent.
                            if (stn is LogicInterfaceMasterStation && obj != stn && !(obj.ElementType == GlobalData.ElementType.Channel && obj == stn.Parent) && !(obj.ElementType == GlobalData.ElementType.Profile && obj.Parent == stn))
                            {
                                foreach (GenericObject liMRowObj in stn.ChildList)
                                {
                                    // Get all instances of Mappings which has at least one reference to a Logic Mapping which is going to get deleted. 
                                    if (liMRowObj is LogicInterfaceMasterRow && liMRowObj != obj)
                                    {
                                        LogicInterfaceMasterRow liMRow = (LogicInterfaceMasterRow)liMRowObj;
                                        // With null old values and -1, the expression is tested
                                        // against the element as it stands now.
                                        if (liMRow.checkIfLogixExpContains(obj, null, -1))
                                        {
                                            // After the row is added, the recursive call also
                                            // collects rows in the same station whose expressions
                                            // refer to this row.
                                            rowListToDelete.Add(liMRow);
                                            // Get Logic Mappings which are contain references to previously stored mappings and store it again. 
                                            getLogicRowListToDelete(ref rowListToDelete, stn, liMRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // If Instance number was changed.
                        Hashtable oldValues = protocolConfigCtrlr.getOldValuesXml();
                        // The old values are read once before the scan, and every row test uses
                        // them with oldRowNum, so expressions that still point at the previous
                        // instance number are matched.
                        foreach (Station stn in allStationList)
                        {
                            if (stn is LogicInterfaceMasterStation && obj != stn && !(obj.ElementType == GlobalData.ElementType.Channel && obj == stn.Parent) && !(obj.ElementType == GlobalData.ElementType.Profile && obj.Parent == stn))
                            {
                                foreach (GenericObject liMRowObj in stn.ChildList)
                                {
                                    // Get all instances of Mappings which has at least one reference to a Logic Mapping which is going to get deleted. 
                                    if (liMRowObj is LogicInterfaceMasterRow && liMRowObj != obj)
                                    {
                                        LogicInterfaceMasterRow liMRow = (LogicInterfaceMasterRow)liMRowObj;
                                        if (liMRow.checkIfLogixExpContains(obj, oldValues, oldRowNum))
                                        {
                                            rowListToDelete.Add(liMRow);
                                            // Get Logic Mappings which are contain references to previously stored mappings and store it again. 
                                            getLogicRowListToDelete(ref rowListToDelete, stn, liMRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Delete all lonely and unused Logic Mappings.
                foreach (Row liMRow in rowListToDelete)
                {
                    // Deletion waits until all stations have been scanned, so no child list
                    // changes while it is being enumerated.
                    DeleteElement(liMRow.Elementkey);
                }
            }
            return true;
        }

        /// <summary>
        /// Adds to logicRowList every logic interface master row in stn whose expression refers to
        /// selectedRow, then repeats this for each added row. For example, if B refers to A and C
        /// refers to B, a call with A adds B and then C. Only rows of the given station are
        /// searched.
        /// </summary>
        public void getLogicRowListToDelete(ref List<Row> logicRowList, Station stn, Row selectedRow)
        {
            foreach (GenericObject liMRowObj in stn.ChildList)
            {
                // Get all instances of Mappings which has at least one reference to a Logic Mapping which is going to get deleted. 
                if (!(liMRowObj is LogicInterfaceMasterRow) || liMRowObj == selectedRow) continue;
                if (((LogicInterfaceMasterRow)liMRowObj).checkIfLogixExpContains(selectedRow, null, -1))
                {
                    logicRowList.Add((Row)liMRowObj);
                    // The same list instance is shared by all recursive calls, so rows found at
                    // any depth end up in the caller's list.
                    getLogicRowListToDelete(ref logicRowList, stn, (Row)liMRowObj);
                }
            }
        }

        /// <summary>
        /// Check whether the selected profiles or profile rows are mapped to published data sets, when deleting elements.
        /// </summary>
        /// <param name="obj"></param>
        private void isDateSetExist(GenericObject obj)
        {
            // The method returns normally when no publisher row feeds a data set. Otherwise it
            // throws, and the thrown exception's message is what ends the deletion.
            Station stn = null;
            List<string> lstTags = new List<string>();
            string stnId;
            int taggLength = 0;
            // For a channel, every master or slave station under it is checked through its profile
            // rows' mapped rows.
            if (obj.ElementType == GlobalData.ElementType.Channel)
            {
                if (obj.ChildList.Count > 0)
                {
                    int j = 0;
                    foreach (GenericObject stnObj in obj.ChildList)
                    {
                        if (stnObj.ElementType == GlobalData.ElementType.MasterStation || stnObj.ElementType == GlobalData.ElementType.SlaveStation)
                        {
                            // Stations with one child or fewer are not inspected and get no
                            // progress update.
                            if (stnObj.ChildList.Count > 1)
                            {
                                foreach (GenericObject gBObj in stnObj.ChildList)
                                {
                                    if (gBObj.ElementType == GlobalData.ElementType.ProfileRow)
                                    {
                                        foreach (Row mRow in ((Row)gBObj).MappedRows)
                                        {
                                            if (mRow is IEC61850ClientPublisherRow)
                                            {
                                                lstTags = dataSetExist(mRow, out stnId);
                                                // The first publisher row with any matching data set
                                                // tag stops the whole check. stnId is the display
                                                // name set by dataSetExist.
                                                if (lstTags.Count > 0) throw new Exception(Resource.pleaseremoveallthedatasetelementsfrom + " " + stnId + " " + Resource.beforedeletingthe + " " + obj.Name);
                                            }
                                        }
                                    }
                                }
                                // Progress is computed as j * 100 / child count. For example, j =
                                // 1 with 4 children shows 25.
                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + stnObj.ProtocolType + "  " + stnObj.displayName + "... ", j * 100 / stnObj.ChildList.Count);
                            }
                            j++;
                        }
                    }
                }
            }
            else if (obj.ElementType == GlobalData.ElementType.MasterStation || obj.ElementType == GlobalData.ElementType.SlaveStation)
            {
                // A station with one child or fewer is skipped, as in the channel branch.
                if (obj.ChildList.Count > 1)
                {
                    int j = 0;
                    foreach (GenericObject gBObj in obj.ChildList)
                    {
                        if (gBObj.ElementType == GlobalData.ElementType.ProfileRow)
                        {
                            foreach (Row mRow in ((Row)gBObj).MappedRows)
                            {
                                if (mRow is IEC61850ClientPublisherRow)
                                {
                                    lstTags = dataSetExist(mRow, out stnId);
                                    if (lstTags.Count > 0) throw new Exception(Resource.pleaseremoveallthedatasetelementsfrom + " " + stnId + " " + Resource.beforedeletingthe + " " + obj.Name);
                                }
                            }

                            // j counts only profile rows, so the percentage rises once per profile
                            // row of the station.
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + gBObj.ProtocolType + "  " + gBObj.Name + "... ", j * 100 / obj.ChildList.Count);
                            j++;
                        }
                    }
                }
            }
            else if (obj.ElementType == GlobalData.ElementType.Profile)
            {
                // A profile is checked through every profile row of its parent station. This
                // assumes the profile's Parent is a Station.
                stn = (Station)obj.Parent;
                if (stn.ChildList.Count > 1)
                {
                    foreach (GenericObject gBObj in stn.ChildList)
                    {
                        int j = 0;
                        if (gBObj.ElementType == GlobalData.ElementType.ProfileRow)
                        {

                            // j is declared inside the loop, so it is 0 here on each pass.
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + gBObj.ProtocolType + "  " + gBObj.Name + "... ", j * 100 / stn.ChildList.Count);
                            foreach (Row mRow in ((Row)gBObj).MappedRows)
                            {
                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + gBObj.ProtocolType + " " + mRow.Name + "... ", j * 100 / ((Row)gBObj).MappedRows.Count);
                                if (mRow is IEC61850ClientPublisherRow)
                                {
                                    lstTags = dataSetExist(mRow, out stnId);
                                    if (lstTags.Count > 0) throw new Exception(Resource.pleaseremoveallthedatasetelementsfrom + " " + stnId + " " + Resource.beforedeletingtheprofile);
                                }
                            }
                        }
                        j++;
                    }
                }
            }
            else if (obj.ElementType == GlobalData.ElementType.ProfileRow)
            {
                int j = 0;
                // If MappedRows is empty, the loop body never runs, so the division by its Count
                // is not reached.
                foreach (Row mRow in ((Row)obj).MappedRows)
                {
                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + mRow.ProtocolType + " " + mRow.Name + "... ", j * 100 / ((Row)obj).MappedRows.Count);
                    if (mRow is IEC61850ClientPublisherRow)
                    {
                        lstTags = dataSetExist(mRow, out stnId);
                        taggLength = lstTags.Count;
                        string tagName = string.Empty;
                        // Only this branch and the mapped-row branch list the matched tags in the
                        // message.
                        if (taggLength > 0)
                        {
                            for (int i = 0; i < taggLength; i++)
                            {
                                // For matched tags X and Y, the text becomes a newline, "- X", a
                                // newline, "- Y", shown one tag per line.
                                tagName = tagName + "\n" + "- " + lstTags[i];
                            }
                            throw new Exception(Resource.pleaseremoveallthedatasetelementsfrom + " " + stnId + " " + Resource.beforedeletingtheprofilerow + " " + tagName);
                        }
                    }
                }
            }
            else if (obj.ElementType == GlobalData.ElementType.Mapping)
            {
                stn = (Station)obj.Parent;
                // A mapping is checked only when its parent is a GOOSE publisher station with more
                // than two children. Every publisher row of that station is then tested, not only
                // the mapping itself.
                if (stn is IEC61850ClientGOOSEPublisherStation && stn.ChildList.Count > 2)
                {
                    foreach (GenericObject gBObj in stn.ChildList)
                    {
                        if (gBObj is IEC61850ClientPublisherRow)
                        {
                            lstTags = dataSetExist(gBObj, out stnId);
                            if (lstTags.Count > 0) throw new Exception(Resource.pleaseremoveallthedatasetelementsfrom + " " + stnId + " " + Resource.beforedeletingthemapping);
                        }
                    }
                }
            }
            else if (obj.ElementType == GlobalData.ElementType.MappedRow)
            {
                // A mapped row is checked only when it is a publisher row itself.
                if (obj is IEC61850ClientPublisherRow)
                {
                    lstTags = dataSetExist(obj, out stnId);
                    taggLength = lstTags.Count;
                    string tagName = string.Empty;
                    if (taggLength > 0)
                    {
                        for (int i = 0; i < taggLength; i++)
                        {
                            tagName = tagName + "\n" + "- " + lstTags[i];
                        }
                        throw new Exception(Resource.pleaseremoveallthedatasetelementsfrom + " " + stnId + " " + Resource.beforedeletingthemappedrow + " " + tagName);
                    }
                }
            }
        }


        /// <summary>
        /// Returns each data set tag, from any GOOSE control block under obj's parent station, that
        /// equals obj's TAG1, TAG2 or TAG3 text. nodeName receives the display name of that control
        /// block's parent.
        /// </summary>
        private List<string> dataSetExist(GenericObject obj, out string nodeName)
        {
            // nodeName stays empty when the station has no GOOSE control block.
            nodeName = string.Empty;
            List<string> tagList = new List<string>();
            // The three tag parameters must exist on obj, or the index and cast fail.
            string tag1 = ((Parameter)obj.Parameters["TAG1"]).XmlInnerText;
            string tag2 = ((Parameter)obj.Parameters["TAG2"]).XmlInnerText;
            string tag3 = ((Parameter)obj.Parameters["TAG3"]).XmlInnerText;

            Station stn = (Station)obj.Parent;
            foreach (GenericObject gcbObj in stn.ChildList)
            {
                if (gcbObj is IEC61850ClientGOOSEPublisherGCB)
                {
                    List<string> tagsInDataSetList = ((IEC61850ClientGOOSEPublisherGCB)gcbObj).DatasetTags;
                    // Each data set tag is compared with all three tags. For TAG1 "x" and TAG2 "y"
                    // with data set tags "y" and "z", the result is a list holding "y". A data set
                    // tag equal to two of the parameters is added twice.
                    tagsInDataSetList.ForEach(tag =>
                    {
                        if (tag.Equals(tag1))
                            tagList.Add(tag);
                        if (tag.Equals(tag2))
                            tagList.Add(tag);
                        if (tag.Equals(tag3))
                            tagList.Add(tag);
                    });
                    // Set for every control block, matched or not, so the last control block in
                    // the child list decides the name.
                    nodeName = gcbObj.Parent.displayName;
                }
            }
            // An empty list means none of obj's tags is used in any data set of the station.
            return tagList;
        }
    }
}
