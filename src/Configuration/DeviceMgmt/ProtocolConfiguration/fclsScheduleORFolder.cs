/*
 * Builds the element the base dialog works on: a new schedule numbered by the parent station or a
 * new folder numbered by the parent schedule, in add mode, or an existing element in modify mode.
 * Two hooks of the base dialog are overridden: validation adds a duplicate-folder check, and
 * hand-over picks the owner method by element type.
 */
using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies a file-transfer server's schedule or a schedule's folder; a new one is
    /// handed to the size-limit tab through AddSchedule or AddTask.
    /// </summary>
    public class fclsScheduleORFolder : fclsElementDialog
    {
        private fclsTabSizeLimit owner;

        public fclsScheduleORFolder(fclsTabSizeLimit owner, ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject parent, ElementType elementType)
        {
            this.owner = owner;
            GenericObject newElement;
            // The parent is cast by element type. A schedule needs a Station parent and a folder
            // needs a Schedule parent, or the cast throws.
            if (elementType == ElementType.Schedule)
                newElement = ObjectController.Instance().CreateSchedule(parent.ProtocolType, ((Station)parent).GetNextScheduleNo());
            else
                newElement = ObjectController.Instance().CreateFolder(parent.ProtocolType, ((Schedule)parent).GetNextFolderNo());
            // False marks add mode; the constructor for an existing element passes true.
            SetElement(protocolConfigCtrlr, parent, newElement, false);
        }

        public fclsScheduleORFolder(fclsTabSizeLimit owner, ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject parent, GenericObject element)
        {
            this.owner = owner;
            SetElement(protocolConfigCtrlr, parent, element, true);
        }

        protected override bool ValidateElement()
        {
            // Only folders get the extra check against the other folders of the parent, which must
            // then be a FileTransferServerSchedule.
            return base.ValidateElement() && (!(element is FileTransferServerFolder) || ((FileTransferServerSchedule)parentObj).CheckForSameFolder(element));
        }

        protected override void HandToOwner()
        {
            if (element is FileTransferServerFolder)
                owner.AddTask((FileTransferServerFolder)element);
            else
                owner.AddSchedule((Schedule)element);
        }
    }
}
