/*
 * Builds a lookup of meter objects keyed by display name from database rows and hands it to the UI
 * controller. Construction takes the shared DB, UI and data-type handler instances, then fills the
 * lookup once; fillHTObjects can be called again to rebuild it from scratch and refresh the object
 * list and main tree view.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.GlobalData.MeterAPI;

namespace EasyConnect.Communication.MeterAPI
{
    public class MC_Config_Controller
    {
        /// <summary>
        /// Hashtable to store objects of EC format
        /// </summary>
        public Dictionary<string, GenericObject> htObjects;
        private static MC_Config_Controller instance;
        /// <summary>
        /// Instance of DB Controller
        /// </summary>
        private MC_DB_Controller DBCtlr;
        public MC_UI_Controller uiCtlr;
        private MC_dtHandler dtHndlr;
        public MC_Config_Controller()
        {
            DBCtlr = MC_DB_Controller.Instance();
            uiCtlr = MC_UI_Controller.Instance();
            dtHndlr = MC_dtHandler.Instance();
            htObjects = new Dictionary<string, GenericObject>();
            fillHTObjects();
        }

        /// <summary>
        /// Lazily creates one shared controller on first call; later calls return that same object.
        /// </summary>
        public static MC_Config_Controller Instance()
        {
            if (instance == null)
            {
                instance = new MC_Config_Controller();
                instance.uiCtlr = MC_UI_Controller.Instance();
            }
            return instance;
        }

        /// <summary>
        /// Method to fill Object Hash Table
        /// </summary>
        public void fillHTObjects()
        {
            // Starts from an empty dictionary, so a rebuild drops objects no longer returned by
            // the database.
            htObjects = new Dictionary<string, GenericObject>();
            dtHndlr.fillDataTable(DBCtlr.getDataTypeDT());
            List<Dictionary<string, string>> objList = DBCtlr.getMeterObjectDetails(0);
            foreach (Dictionary<string, string> ObjDetails in objList)
            {                
                // Rows whose DispName is already present are skipped, so the first row with a
                // given name wins.
                if (!htObjects.ContainsKey(ObjDetails["DispName"]))
                {
                    MeterObject newObj = new MeterObject(ObjDetails, uiCtlr.associationList);
                    htObjects.Add(newObj.displayName, newObj);
                }
            }
            uiCtlr.fillObjectList(htObjects);
            uiCtlr.fillMainTreeView();
        }
    }
}
