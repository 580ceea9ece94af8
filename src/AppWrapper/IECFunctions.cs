using EasyConnect.Communication.COAP;

namespace EasyConnect.AppWrapper
{
    /// <summary>
    /// Base for operations split into execute, send and receive steps.
    /// </summary>
    public abstract class IECFunctions
    {
        public abstract void execute();
        public abstract void send();
        public abstract void recieve();
    }
}
