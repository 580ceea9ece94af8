using EasyConnect.GlobalData;
using System;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// This class represents base for Task.
    /// </summary>
    public class Task : GenericObject
    {
        /// <summary>
        /// This property represents task number for a task.
        /// </summary>
        public int TaskNumber;

        /// <summary>
        /// This methos struct a Task with default parameters.
		/// </summary>
        public Task()
        {
        }
        /// <summary>
		/// This method intializes the parameters properties for Task.
		/// </summary>
		public override void InitializeParameters()
		{
        }
        /// <summary>
        /// The base Save does nothing. Subclasses override it to attach themselves to the parent.
        /// </summary>
        public virtual void Save(GenericObject parent, Boolean isModify)
        {
        }
       
    }
}
