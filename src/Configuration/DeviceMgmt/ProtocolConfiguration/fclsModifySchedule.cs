using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Changes parameters of several transfer tasks at once; each task is saved under its
    /// schedule.
    /// </summary>
    public class fclsModifySchedule : fclsModifyRows
    {
        public fclsModifySchedule(ProtocolConfigCtrlr protocolConfigCtrlr, List<Task> scheduleList)
            : base(protocolConfigCtrlr, scheduleList.ConvertAll<GenericObject>(delegate (Task t) { return t; }))
        {
        }

        protected override void SaveElement(GenericObject element)
        {
            protocolConfigCtrlr.SaveElement(element.Parent, element, true);
        }
    }
}
