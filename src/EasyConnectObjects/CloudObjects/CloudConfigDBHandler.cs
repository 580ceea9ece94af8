/*
 * Builds the list of points offered for cloud publishing from the device's master-station profile
 * rows and merges in the cloud-selection and event-enable flags already stored in the
 * CloudConfigInfo table. createCloudPointCollection must run first. It clears both collections,
 * reads the table into a dictionary by GP_ID, walks each master station's input and output rows,
 * and lets mapDataRowtoStruct expand every row into one point per name. The channel and node
 * queries filter cloudPointList, while updateCloudSettings edits storedCloudPointsConfig and
 * saveCloudPointsToDB sends that dictionary to EventAndAlarmDB. The two collections hold separate
 * struct copies, so edits reach the database but not the list queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.EasyConnectObjects.CloudObjects
{
    public class CloudConfigDBHandler
    {
        public Converter conv;
        public DeviceController devCtlr;
        public EventAndAlarmDB eventAndAlarmDB;

        /// <summary>
        /// Points in the order the rows are walked; as struct copies, they do not see changes made
        /// through updateCloudSettings until the collection is rebuilt.
        /// </summary>
        private List<CloudConfigConstants.cloudPointStruct> cloudPointList;

        /// <summary>
        /// The same points keyed by gateway point ID; Add throws ArgumentException on a repeated
        /// ID, so each build needs distinct IDs. This is the collection that saveCloudPointsToDB
        /// writes.
        /// </summary>
        public Dictionary<int, CloudConfigConstants.cloudPointStruct> storedCloudPointsConfig;

        public CloudConfigDBHandler(DeviceController devctrlr, EventAndAlarmDB eventandAlarmDB)
        {
            devCtlr = devctrlr;
            conv = devCtlr.ConverterObj;
            eventAndAlarmDB = eventandAlarmDB;
            storedCloudPointsConfig = new Dictionary<int, CloudConfigConstants.cloudPointStruct>(); ;
            cloudPointList = new List<CloudConfigConstants.cloudPointStruct>();
        }

        public void createCloudPointCollection()
        {
            // Both collections are cleared first so that a rebuild does not hit duplicate keys in
            // storedCloudPointsConfig.Add.
            cloudPointList.Clear();
            storedCloudPointsConfig.Clear();

            List<CloudConfigConstants.cloudPointStruct> pointsListInDB = loadStoredPointsFromDB();

            Dictionary<int, CloudConfigConstants.cloudPointStruct> pointslisDictInDB = new Dictionary<int, CloudConfigConstants.cloudPointStruct>();

            foreach (CloudConfigConstants.cloudPointStruct point in pointsListInDB)
            {
                // Stored rows are indexed by GP_ID for mapDataRowtoStruct to look up; two table
                // rows with the same GP_ID make this Add throw.
                pointslisDictInDB.Add(point.gpID, point);
            }

            //get all master stations of type Profile Station
            List<GenericObject> masterStations = new List<GenericObject>();

            GenericObject protocolNode;
            foreach (Station child in devCtlr.GetAllStations())
            {
                protocolNode = child as GenericObject;
                // Stations of any other ElementType contribute no points.
                if (protocolNode.ElementType == GlobalData.ElementType.MasterStation)
                {
                    masterStations.Add(protocolNode);
                }
            }

            //get each profile row under master stations
            foreach (GenericObject masterStation in masterStations)
            {
                protocolNode = masterStation as GenericObject;
                foreach (GenericObject row in protocolNode.ChildList)
                {
                    if (row.ElementType == GlobalData.ElementType.ProfileRow)
                    {
                        // Only rows of these four input and output basic types become points; rows
                        // of any other basic type are left out of the cloud list.
                        if (((Protocols.Row)row).BasicType == GlobalData.BasicTypes.DIGITAL_INPUT ||
                               ((Protocols.Row)row).BasicType == GlobalData.BasicTypes.ANALOG_INPUT ||
                                   ((Protocols.Row)row).BasicType == GlobalData.BasicTypes.DIGITAL_OUTPUT ||
                                            ((Protocols.Row)row).BasicType == GlobalData.BasicTypes.ANALOG_OUTPUT)
                            mapDataRowtoStruct(row, pointslisDictInDB);
                    }
                }
            }
        }

        //This method is invoked when a new fresh setting is done and new set of points will be inserted to the database.
        private void insertAllPointsToDB()
        {
            // Only the list is cleared here; storedCloudPointsConfig keeps its entries, so a row
            // number already in it makes the Add below throw.
            cloudPointList.Clear();
            //get all master stations of type Profile Station
            List<GenericObject> masterStations = new List<GenericObject>();

            GenericObject protocolNode;
            foreach (Station child in devCtlr.GetAllStations())
            {
                protocolNode = child as GenericObject;
                if (protocolNode.ElementType == GlobalData.ElementType.MasterStation)
                {
                    masterStations.Add(protocolNode);
                }
            }

            //get each profile row under master stations
            foreach (GenericObject masterStation in masterStations)
            {
                protocolNode = masterStation as GenericObject;
                foreach (GenericObject row in protocolNode.ChildList)
                {
                    if (row.ElementType == GlobalData.ElementType.ProfileRow)
                    {
                        if (((Protocols.Row)row).BasicType == GlobalData.BasicTypes.DIGITAL_INPUT ||
                               ((Protocols.Row)row).BasicType == GlobalData.BasicTypes.ANALOG_INPUT ||
                                   ((Protocols.Row)row).BasicType == GlobalData.BasicTypes.DIGITAL_OUTPUT ||
                                            ((Protocols.Row)row).BasicType == GlobalData.BasicTypes.ANALOG_OUTPUT)
                        {

                            CloudConfigConstants.cloudPointStruct p_struct = new CloudConfigConstants.cloudPointStruct();
                            // Unlike mapDataRowtoStruct, each row gives exactly one point: its row
                            // number as ID and its row name as tag, with empty channel and node
                            // names, resource type 1 and both flags on. NAME, NPOINTS and stored
                            // flags are ignored.
                            p_struct.gpID = ((Protocols.Row)row).RowNumber;
                            p_struct.channelName = "";
                            p_struct.nodeName = "";
                            p_struct.tagname = row.Name;
                            p_struct.resourceType = 1;
                            p_struct.prepareForCloud = 1;
                            p_struct.enableEvent = 1;

                            cloudPointList.Add(p_struct);
                            storedCloudPointsConfig.Add(p_struct.gpID, p_struct);
                        }
                    }
                }
            }
            eventAndAlarmDB.insertCloudPointRowList(cloudPointList);
        }

        public List<CloudConfigConstants.cloudPointStruct> loadStoredPointsFromDB()
        {
            List<CloudConfigConstants.cloudPointStruct> cloudPointsList = new List<CloudConfigConstants.cloudPointStruct>();
            DataTable cloudPointsTable = eventAndAlarmDB.loadCloudPointList("select * from " + CloudConfigConstants.CloudTable);
            // A null table yields an empty list, just as an empty table does, so every point built
            // afterwards gets the default flags.
            if (cloudPointsTable != null)
            {
                foreach (DataRow row in cloudPointsTable.Rows)
                {
                    cloudPointsList.Add(convertDataRowToStuct(row));
                }
            }
            return cloudPointsList;
        }

        public List<CloudConfigConstants.cloudPointStruct> loadAllPoints()
        {
            // Returns the live internal list rather than a copy, so a caller that adds or removes
            // items changes what the channel and node queries see, and the next
            // createCloudPointCollection clears it.
            return cloudPointList;
        }

        public List<CloudConfigConstants.cloudPointStruct> loadPointsUnderChannel(string channelName)
        {
            List<CloudConfigConstants.cloudPointStruct> cloudPointListUnderChannel = new List<CloudConfigConstants.cloudPointStruct>();
            foreach (CloudConfigConstants.cloudPointStruct point in cloudPointList)
            {
                // string.Equals is ordinal and case-sensitive; points made by insertAllPointsToDB
                // have an empty channel name and match only an empty argument.
                if (point.channelName.Equals(channelName))
                    cloudPointListUnderChannel.Add(point);
            }
            return cloudPointListUnderChannel;
        }

        public List<CloudConfigConstants.cloudPointStruct> loadPointsUnderNode(string channelName, string nodeName)
        {
            List<CloudConfigConstants.cloudPointStruct> cloudPointListUnderNode = new List<CloudConfigConstants.cloudPointStruct>();
            foreach (CloudConfigConstants.cloudPointStruct point in cloudPointList)
            {
                // A point is returned only when both its channel and its node name match exactly.
                if (point.channelName.Equals(channelName) && point.nodeName.Equals(nodeName))
                    cloudPointListUnderNode.Add(point);
            }
            return cloudPointListUnderNode;
        }

        private CloudConfigConstants.cloudPointStruct convertDataRowToStuct(DataRow dataRow)
        {
            // The direct casts unbox the cells, so GP_ID, RESOURCE_TYPE, PREPARE_FOR_CLOUD and
            // CLOUD_EVENT_ENABLE must hold Int32 values and TAGNAME a string; a DBNull or another
            // numeric type throws InvalidCastException.
            CloudConfigConstants.cloudPointStruct pointStruct = new CloudConfigConstants.cloudPointStruct()
            {
                gpID = (Int32)dataRow[CloudConfigConstants.colGPID],
                tagname = (string)dataRow[CloudConfigConstants.colTagName],
                resourceType = (Int32)(dataRow[CloudConfigConstants.colResourceType]),
                prepareForCloud = (Int32)(dataRow[CloudConfigConstants.colPrepareForCloud]),
                enableEvent = (Int32)(dataRow[CloudConfigConstants.colCloudEventEnable])
            };
            return pointStruct;
        }

        /// <summary>
        /// Expands one row into one point per ':'-separated name in its NAME parameter, up to the
        /// row's NPOINTS (1 without it). Grandparent is the channel and parent is the node.
        /// </summary>
        private void mapDataRowtoStruct(GenericObject row, Dictionary<int, CloudConfigConstants.cloudPointStruct> storedCloudPointsDB)
        {
            // Hashtable returns null for a missing key, so a row without NAME produces no points,
            // and one without NPOINTS counts as a single point.
            Parameter nameParam = (Parameter)row.Parameters["NAME"];
            Parameter nPointsParam = (Parameter)row.Parameters["NPOINTS"];

            //Get Channel Name From Hirarchy
            string channelName = row.Parent.Parent.displayName;
            // The grandparent must be a Protocols.Channel, or this cast throws
            // InvalidCastException.
            int chID = ((Protocols.Channel)row.Parent.Parent).ChannelNo;
            int gpID = ((Protocols.Row)row).RowNumber;

            int globalPrintCalcOffset = 0;
            string nodeName = row.Parent.displayName;

            // A missing NAME, or a null node or channel display name, skips the row entirely.
            if (nameParam != null && channelName != null && nodeName != null)
            {
                // A row holds the gateway point IDs from its row number for its NPOINTS points, so
                // names beyond its points get no ID of their own.
                string[] activeChildren = nameParam.XmlInnerText.Split(':').Take(nPointsParam == null ? 1 : Convert.ToInt32(nPointsParam.XmlInnerText)).ToArray();

                // gpIDs run in sequence from the row number. For RowNumber 10, NPOINTS 3 and NAME
                // "a:b:c" they are 10, 11 and 12, the numbers the row holds.
                globalPrintCalcOffset = globalPrintCalcOffset + gpID;

                foreach (string child in activeChildren)
                {
                    CloudConfigConstants.cloudPointStruct p_struct = new CloudConfigConstants.cloudPointStruct();
                    p_struct.gpID = globalPrintCalcOffset;
                    p_struct.channelName = channelName;
                    p_struct.nodeName = nodeName;
                    p_struct.tagname = child;
                    // Every point of a row gets the same resource type, chosen from the row's
                    // protocol, basic type and DIAG parameter.
                    p_struct.resourceType = getResourceType((Protocols.Row)row);
                    p_struct.prepareForCloud = 1;
                    p_struct.enableEvent = 1;
                    // A point already in the table keeps its stored cloud selection and event
                    // flag, while a new ID starts with both set to 1; the tag name and resource
                    // type always come from the current configuration.
                    if (storedCloudPointsDB.ContainsKey(globalPrintCalcOffset))
                    {
                        p_struct.prepareForCloud = storedCloudPointsDB[p_struct.gpID].prepareForCloud;
                        p_struct.enableEvent = storedCloudPointsDB[p_struct.gpID].enableEvent;
                    }
                    // Overlapping rows throw here. A row numbered 10 with three names claims IDs
                    // 10 to 12, so a second row numbered 11 or 12 repeats a key, and Add raises
                    // ArgumentException.
                    storedCloudPointsConfig.Add(p_struct.gpID, p_struct);
                    cloudPointList.Add(p_struct);
                    globalPrintCalcOffset++;
                }
            }
        }

        public int getResourceType(Protocols.Row row)
        {
            int resType = 0;
            Parameter diagParam = (Parameter)row.Parameters["DIAG"];
            // The IO protocol test comes first, so an FRTU_IO or MRTU_IO row yields 1 for analog
            // input, 2 for digital input and 0 otherwise, even when DIAG is "1".
            if (row.ProtocolType.Equals(GlobalData.ProtocolList.getProtocol("FRTU_IO")) ||
                    row.ProtocolType.Equals(GlobalData.ProtocolList.getProtocol("MRTU_IO")))
            {
                //IO protocols
                if (row.BasicType == GlobalData.BasicTypes.ANALOG_INPUT)
                    resType = 1;
                if (row.BasicType == GlobalData.BasicTypes.DIGITAL_INPUT)
                    resType = 2;
            }
            else if (row.ProtocolType.Equals(GlobalData.ProtocolList.getProtocol("GlobalMaster")) ||
                        (diagParam != null && diagParam.XmlInnerText == "1"))
            {
                // GlobalMaster rows, and other non-IO rows whose DIAG parameter is exactly "1",
                // get 3 whatever their basic type.
                resType = 3;
            }
            else
            {
                //all other protocols.
                if (row.BasicType == GlobalData.BasicTypes.ANALOG_INPUT)
                    resType = 4;
                else if (row.BasicType == GlobalData.BasicTypes.DIGITAL_INPUT)
                    resType = 5;
            }
            // Remaining protocols give 4 for analog input, 5 for digital input and 0 for outputs,
            // so the result always lies between 0 and 5.
            return resType;
        }

        public int getStartUpValue(Protocols.Row row)
        {
            int val = 0;
            //if this is a row of global master, then get the default values.
            if (row.ProtocolType.Equals(GlobalData.ProtocolList.getProtocol("GlobalMaster")))
            {
                // The row must be a GlobalMasterRow with a GNAME parameter; without GNAME the
                // indexer returns null and reading XmlInnerText throws.
                string gName = ((Parameter)(((GlobalMasterRow)row).Parameters["GNAME"])).XmlInnerText;
                // Only these four exact, case-sensitive names give 1; any other name leaves 0, as
                // do rows of every other protocol.
                switch (gName)
                {
                    case "Device Serial Number":
                        val = 1;
                        break;
                    case "Station Name":
                        val = 1;
                        break;
                    case "Up Time":
                        val = 1;
                        break;
                    case "Restart Reason":
                        val = 1;
                        break;
                    default:
                        break;
                }
            }
            else
                val = 0;
            return val;
        }

        public void updateCloudSettings(int selGPIds, bool isCloudSelect, bool isEvntEnbale)
        {
            // Throws KeyNotFoundException if selGPIds was not produced by the last build.
            CloudConfigConstants.cloudPointStruct pointStruct = this.storedCloudPointsConfig[selGPIds];
            // pointStruct is a copy of the stored struct, so the edits take effect only once it is
            // put back into the dictionary below; true becomes 1 and false becomes 0.
            pointStruct.prepareForCloud = Convert.ToInt32(isCloudSelect);
            pointStruct.enableEvent = Convert.ToInt32(isEvntEnbale);
            this.storedCloudPointsConfig.Remove(selGPIds);
            this.storedCloudPointsConfig.Add(selGPIds, pointStruct);
        }

        public void saveCloudPointsToDB()
        {
            // Values come from the dictionary, so they include edits made by updateCloudSettings,
            // which cloudPointList does not carry.
            List<CloudConfigConstants.cloudPointStruct> cloudPointList = this.storedCloudPointsConfig.Values.ToList();
            eventAndAlarmDB.insertCloudPointRowList(cloudPointList);
        }
    }
}
