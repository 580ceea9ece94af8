using EasyConnect.GlobalData;
using System;


namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// This class represents base for schedules.
    /// </summary>
    public class Schedule : GenericObject
    {
        /// <summary>
        /// The value of the property represent schedule number.
        /// </summary>
        public int ScheduleNumber;

        /// <summary>
        /// This methos struct a Schesule with default parameters.
		/// </summary>
        public Schedule()
        {
        }
        /// <summary>
		/// This method intializes the parameters properties for Schedule.
		/// </summary>
		public override void InitializeParameters()
		{
        }
        public virtual void Save(GenericObject parent, Boolean isModify)
        {
        }

        /// <summary>
        /// This function returns the taskNo. for the task being added with schedule.
        /// </summary>
        /// <returns></returns>
        public int GetNextTaskNo()
        {
            // Returns the lowest unused task number from 1 upward, so gaps are reused. For
            // example, with tasks 1, 2 and 4, the result is 3. With no tasks, the result is 1.
            int taskNo = 0;
            bool exists = true;
            while (exists)
            {
                taskNo++;
                exists = false;
                foreach(GenericObject o in ChildList)
                {
                    if (o is Task)
                    {
                        if (((Task)o).TaskNumber == taskNo)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }
            return taskNo;
        }

        /// <summary>
        /// This method returns the next folder no for  a task.
        /// </summary>
        /// <returns></returns>
        public int GetNextFolderNo()
        {
            // Returns the lowest unused folder number from 1 upward, the same as GetNextTaskNo but
            // for FileTransferServerFolder children. With folders 2 and 3 only, the result is 1.
            int folderNo = 0;
            bool exists = true;
            while (exists)
            {
                folderNo++;
                exists = false;
                foreach (GenericObject o in ChildList)
                {
                    if (o is FileTransferServerFolder)
                    {
                        if (((FileTransferServerFolder)o).FolderNo == folderNo)
                        {
                            exists = true;
                            break;
                        }
                    }
                }
            }
            return folderNo;
        }
    }
}
