namespace EasyConnect.EasyConnectObjects.Protocols
{
    using GlobalData;
    using System.Windows.Forms;

    /// <summary>
    /// Base class for triggers; subclasses give the parameters and how they are saved.
    /// </summary>
    public class Trigger : GenericObject
    {
        public int TriggerNumber; // e.g 1 for trigger1

        public Trigger()
        {
        }

        public override void InitializeParameters()
        {
        }

        /// <summary>
        /// Does nothing here; subclasses set the key and attach to the parent.
        /// </summary>
        public virtual void Save(GenericObject parent, bool isModify)
        {
        }

        /// <summary>
        /// Returns the lowest trigger action number, starting at 1,
        /// that no child trigger action uses yet.
        /// </summary>
        /// <returns>the next free trigger action number</returns>
        public int GetNextTriggerActionNo()
        {
            // Scans upward from 1; for example, with actions 1, 2 and 4 it returns 3, and with no
            // actions it returns 1.
            int no = 0;
            bool nameFound = true; // for loop initialization
            while (nameFound == true)
            {
                no = no + 1; // 0 + 1 is the first available trigger action number
                nameFound = false;
                // Each candidate rescans every child, so the work grows with the square of the
                // number of actions; children that are not TriggerAction are ignored.
                foreach (GenericObject o in ChildList)
                {
                    if (o is TriggerAction)
                    {
                        if ((o as TriggerAction).TriggerActionNo == no)
                        {
                            nameFound = true;
                            break;
                        }
                    }
                }
            }
            return no;
        }
    }
}
