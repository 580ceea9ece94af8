using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies a station's trigger or a trigger's action; a new one is handed to the
    /// trigger tab through AddTrigger or AddTriggerAction.
    /// </summary>
    public class TriggerOrTriggerAction : fclsElementDialog
    {
        private fclsTabTrigger owner;

        /// <summary>
        /// A new trigger under a station or a new action under a trigger.
        /// </summary>
        public TriggerOrTriggerAction(fclsTabTrigger owner, ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject parent, ElementType elementType)
        {
            this.owner = owner;
            GenericObject newElement;
            if (elementType == ElementType.Trigger)
                newElement = ObjectController.Instance().CreateTrigger(parent.ProtocolType, ((Station)parent).GetNextTriggerNo());
            else
                newElement = ObjectController.Instance().CreateTriggerAction(parent.ProtocolType, ((Trigger)parent).GetNextTriggerActionNo());
            SetElement(protocolConfigCtrlr, parent, newElement, false);
        }

        /// <summary>
        /// An existing trigger or action.
        /// </summary>
        public TriggerOrTriggerAction(fclsTabTrigger owner, ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject parent, GenericObject element)
        {
            this.owner = owner;
            SetElement(protocolConfigCtrlr, parent, element, true);
        }

        protected override void HandToOwner()
        {
            if (element is TriggerAction)
                owner.AddTriggerAction((TriggerAction)element);
            else
                owner.AddTrigger((Trigger)element);
        }
    }
}
