/*
 * A user-list dialog built on fclsElementDialog. A new list is numbered with the station's next
 * user-list number, and an existing list is edited in place. Validation adds the station's check
 * for a matching list to the base checks, and the base class calls HandToOwner to pass a new list
 * to the tab.
 */
using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies a user list of a file-transfer server station; a new one is handed to the
    /// user-list tab through AddUserList.
    /// </summary>
    public class fclsAddUserList : fclsElementDialog
    {
        private fclsTabUserList owner;

        public fclsAddUserList(fclsTabUserList owner, ProtocolConfigCtrlr protocolConfigCtrlr, Station station, ElementType elementType)
        {
            this.owner = owner;
            // The last argument false marks a new element; the edit constructor passes true.
            SetElement(protocolConfigCtrlr, station, ObjectController.Instance().CreateUserList(station.ProtocolType, station.GetNextUserListNo()), false);
        }

        public fclsAddUserList(fclsTabUserList owner, ProtocolConfigCtrlr protocolConfigCtrlr, Station station, FileTransferServerUserList userList)
        {
            this.owner = owner;
            SetElement(protocolConfigCtrlr, station, userList, true);
        }

        protected override bool ValidateElement()
        {
            // The station check runs only after the base validation passes, and the cast requires
            // the parent to be a FileTransferServerStation.
            return base.ValidateElement() && ((FileTransferServerStation)parentObj).CheckForSameuserList(element);
        }

        protected override void HandToOwner()
        {
            owner.AddUserList((FileTransferServerUserList)element);
        }
    }
}
