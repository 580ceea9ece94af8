/*
 * Models a task folder that carries a folder number; its constructor, parameter setup and Save all
 * have empty bodies, so any behaviour comes from overriding them.
 */
namespace EasyConnect.EasyConnectObjects.Protocols
{
    using System.Threading.Tasks;

    using EasyConnect.GlobalData;

    public class TaskFolder : GenericObject
    {
        /// <summary>
        /// The Number of the Task Folder
        /// </summary>
        public int TaskFolderNo;

        public TaskFolder()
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
