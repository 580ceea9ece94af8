/*
 * Base element for recipients that holds a recipient number; its InitializeParameters and virtual
 * Save do nothing until a subclass overrides them.
 */
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;
using System.Xml.Serialization;
using log4net;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    public class Recipient : GenericObject
    {
        public int RecipientNo;

        public Recipient()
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
