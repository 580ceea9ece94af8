/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.C37118Master
{
    class C37118MasterTags
    {

        public C37118MasterTags()
        {
        }
    }
}
