/*
 * Protocol address node holding its number, with an overridable Save hook that does nothing here.
 */
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class Address : GenericObject
    {
        public int AddrNumber;

        public Address()
        {
        }

        public virtual void Save(GenericObject parent, int addrNumber, bool isModify) { }
    }
}
