/*
 * Data holder for an IEC 61850 client dataset: protocol type and name, dataset name and FCDA tags,
 * as public fields callers fill.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ClientDataset : GenericObject
    {
        public string protocolType;
        public string protocolName;
        public string datasetName;
        public List<string> fcdaTagList;

        public IEC61850ClientDataset() : base()
        {
            
        }
    }
}
