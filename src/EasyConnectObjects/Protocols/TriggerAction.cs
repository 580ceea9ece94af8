/*
 * Base for trigger actions: holds the TriggerActionNo that Trigger.GetNextTriggerActionNo scans,
 * plus empty InitializeParameters and Save that derived types may override.
 */
namespace EasyConnect.EasyConnectObjects.Protocols
{
    using GlobalData;
    using System.Windows.Forms;

    public class TriggerAction : GenericObject
    {
        public int TriggerActionNo; // e.g 1 for trigger action 1

        public TriggerAction()
        {
        }

        public override void InitializeParameters()
        {
        }

        public virtual void Save(GenericObject parent, bool isModify)
        {
        }
    }
}
