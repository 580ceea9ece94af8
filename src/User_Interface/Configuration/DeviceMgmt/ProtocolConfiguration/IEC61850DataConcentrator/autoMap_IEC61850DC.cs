using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator
{
    /// <summary>
    /// This class is meant to automatically map data concentrator clients for a server in the tree.
    /// </summary>
    public class autoMap_IEC61850DC
    {
        List<EasyConnect.EasyConnectObjects.GenericObject> clientList;//List of client objects selected in tree 
        string serverName;//Server name of device selected in Tree       

        /// <summary>
        /// The client list is kept by reference, so changes made by the caller are seen here.
        /// </summary>
        public autoMap_IEC61850DC(List<EasyConnect.EasyConnectObjects.GenericObject> clientList, string ServerDisplayName)
        {

            this.clientList = clientList;
        }

        private void automap()
        {
            // The loop goes through each selected client. It does nothing when the list is empty.
            foreach (EasyConnect.EasyConnectObjects.GenericObject currentClient in clientList)//Loop for client
            {
            }
        }
    }
}
