/*
 * Holds a GCB number and a list of dataset tags that starts empty; its InitializeParameters and
 * Save have empty bodies.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class GCB : GenericObject
    {
        public int GCBNumber;
        public List<string> DatasetTags;

        public GCB()
        {
            this.DatasetTags = new List<string>();
        }

        public override void InitializeParameters()
        {

        }

        public virtual void Save(GenericObject parent, bool isModify)
        {

        }
    }
}
