/*
 * Base class for report control blocks. It holds the block number, a dataset name and a list of
 * FCDA tags, and the list starts empty so callers can add to it without a null check. Its
 * InitializeParameters and Save do nothing, and IEC61850ClientRCB overrides both.
 */
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Report control block base object. Reserved for future use
    /// </summary>
    public class ReportControlBlock : GenericObject
    {
        public int RCBNumber;
        public string DatasetNeme;
        public List<string> FcdaTags;

        public ReportControlBlock()
        {
            FcdaTags = new List<string>();
        }

        public override void InitializeParameters()
        {

        }


        public virtual void Save(GenericObject parent, bool isModify)
        {

        }
    }
}
