/*
 * A dialog for one secure-authentication user, built on fclsElementDialog. A new user is created
 * under the given secure-authentication element, with the next secure user number of that
 * element's station. Validation adds a check for a duplicate user number to the base checks, and
 * the base class calls HandToOwner to pass a new user to the tab.
 */
using System;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies a DNP3 secure-authentication user under the station's secure
    /// authentication element; a user number already taken is refused, and a new user is handed
    /// to the secure-authentication tab through AddUser.
    /// </summary>
    public class fclsAddUser : fclsElementDialog
    {
        private tabDNPSlaveSA owner;
        /// <summary>
        /// Stored by both constructors but not used in this class.
        /// </summary>
        private DeviceController devCtlr;

        public fclsAddUser(ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject dnpSA, tabDNPSlaveSA owner, DeviceController devCtlr)
        {
            this.owner = owner;
            this.devCtlr = devCtlr;
            // The secure-authentication element must have a Station as its parent; otherwise the
            // cast throws before any user is created.
            Station station = (Station)dnpSA.Parent;
            GenericObject user = ObjectController.Instance().CreateDNPSecureUser(station.ProtocolType, dnpSA, station.GetNextSecureUserNo());
            // The user is created under dnpSA, so dnpSA is the parent for SetElement, not the
            // station.
            SetElement(protocolConfigCtrlr, dnpSA, user, false);
        }

        public fclsAddUser(ProtocolConfigCtrlr protocolConfigCtrlr, GenericObject dnpSA, tabDNPSlaveSA owner, GenericObject user, DeviceController devCtlr)
        {
            this.owner = owner;
            this.devCtlr = devCtlr;
            SetElement(protocolConfigCtrlr, dnpSA, user, true);
        }

        protected override bool ValidateElement()
        {
            if (!base.ValidateElement())
                return false;
            // The check runs only when the base validation passed; a taken number shows a warning
            // and keeps the dialog open.
            if (protocolConfigCtrlr.isUserNumExists(element))
            {
                MessageBox.Show(Resource.theselectedauthenticationusernumberisalreadyconfigured, Resource.secureauthenticationuser, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        protected override void HandToOwner()
        {
            // The cast assumes the element is a SecureAuthUser, which is true for both
            // constructors.
            owner.AddUser((SecureAuthUser)element);
        }
    }
}
