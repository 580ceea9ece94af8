/*
 * A recipient dialog built on fclsElementDialog. One constructor creates a new recipient numbered
 * with the station's next recipient number, the other edits an existing one. Validation adds the
 * station's limit on recipients to the base checks, and the base class calls HandToOwner to pass a
 * new recipient to the tab.
 */
using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies a recipient of a RALBETO slave station; a new one is handed to the
    /// recipient tab through AddRecipient.
    /// </summary>
    public class fclsAddRecipients : fclsElementDialog
    {
        /// <summary>
        /// The recipient tab that receives the new recipient once the base dialog accepts it.
        /// </summary>
        private fclsTabRecipient owner;

        public fclsAddRecipients(fclsTabRecipient owner, ProtocolConfigCtrlr protocolConfigCtrlr, Station station, ElementType elementType)
        {
            this.owner = owner;
            // The last argument false marks a new element; the edit constructor below passes true.
            SetElement(protocolConfigCtrlr, station, ObjectController.Instance().CreateRecipient(station.ProtocolType, station.GetNextRecipientNo()), false);
        }

        public fclsAddRecipients(fclsTabRecipient owner, ProtocolConfigCtrlr protocolConfigCtrlr, Station station, Recipient recipient)
        {
            this.owner = owner;
            SetElement(protocolConfigCtrlr, station, recipient, true);
        }

        protected override bool ValidateElement()
        {
            // The station check runs only after the base validation passes; the cast requires the
            // parent to be a RALBETOSlaveStation.
            return base.ValidateElement() && ((RALBETOSlaveStation)parentObj).CheckForRecipientsExceeds(element);
        }

        protected override void HandToOwner()
        {
            // The cast assumes the element is the Recipient set up in a constructor.
            owner.AddRecipient((Recipient)element);
        }
    }
}
