/*
 * Names the table and columns that hold per-point cloud settings, and the struct that carries one
 * point's settings between the database and the handler.
 */
namespace EasyConnect.EasyConnectObjects.CloudObjects
{
    public class CloudConfigConstants
    {
        public const string CloudTable = "CloudConfigInfo";

        public const string colGPID = "GP_ID";
        public const string colTagName = "TAGNAME";
        public const string colResourceType = "RESOURCE_TYPE";
        public const string colPrepareForCloud = "PREPARE_FOR_CLOUD";
        public const string colCloudEventEnable = "CLOUD_EVENT_ENABLE";
        public const string colCloudStartUp = "STARTUP";
       

        /// <summary>
        /// Rows read from the table fill only gpID, tagname, resourceType, prepareForCloud and
        /// enableEvent; the other fields stay at their defaults.
        /// </summary>
        public struct cloudPointStruct
        {
            public int chID;
            public int gpID;
            public string channelName;
            public string nodeName;
            public string tagname;
            public int resourceType;
            public int prepareForCloud;
            public int enableEvent;
            public int startUp;
        }
    }
}
