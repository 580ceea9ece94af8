using System;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Adds or modifies an address of a C37.118 stream station; a new one is handed to the
    /// address tab through AddAddress.
    /// </summary>
    public class fclsAddress : fclsElementDialog
    {
        private tabAddress owner;

        public fclsAddress(tabAddress owner, ProtocolConfigCtrlr protocolConfigCtrlr, Station station)
        {
            this.owner = owner;
            SetElement(protocolConfigCtrlr, station, ObjectController.Instance().CreateAddress(station), false);
        }

        public fclsAddress(tabAddress owner, ProtocolConfigCtrlr protocolConfigCtrlr, Address address)
        {
            this.owner = owner;
            SetElement(protocolConfigCtrlr, address.Parent, address, true);
        }

        protected override void HandToOwner()
        {
            owner.AddAddress((Address)element);
        }
    }
}
