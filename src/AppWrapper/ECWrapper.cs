using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

    
namespace EasyConnect.AppWrapper
{
    public class ECWrapper
    {
        /// <summary>
        /// Shared instance created lazily by Instance(); there is no locking, so two threads
        /// calling Instance() together can each build a separate wrapper.
        /// </summary>
        public static ECWrapper instance;

        public static ECWrapper Instance()
        {
            if(instance == null)
            {
                instance = new ECWrapper();
            }
            return instance;
        }

        /// <summary>
        /// Stays null until getWrapper is called with DCCP or REST; every call that goes through
        /// itype relies on getWrapper having run first.
        /// </summary>
        public IECFunctions itype = null;
        UIController uiCtrlr = null;
        ECObjectController objCtrlr = null;
        /// <summary>
        /// Each wrapper builds its own UI and object controllers, so creating one directly instead
        /// of through Instance() gives a second, independent set of controllers.
        /// </summary>
        public ECWrapper()
        {
            uiCtrlr = new UIController();
            objCtrlr = new ECObjectController();
        }


        /// <summary>
        /// Each call replaces the previous back end. For COAP, or any type not listed, itype is
        /// left as it was, which may be null or the back end from an earlier call.
        /// </summary>
        public void getWrapper(CommType type)
        {
            // choose the method according to the Communication Type
            switch (type)
            {
                case CommType.DCCP:
                    itype = new EasyConnect.AppWrapper.Communication.DCCP.DCCPCommnWrapper();
                    break;
                case CommType.COAP:
                    break;
                case CommType.REST:
                    itype = new EasyConnect.AppWrapper.Communication.REST.RESTCommnWrapper();
                    break;
            }
        }



        #region UIController based functions
        /// <summary>
        /// The required method to get the converter list
        /// </summary>
        public Dictionary<string, string> EC_getConverterList(string elekey)
        {
            return uiCtrlr.getConvList(elekey);
        }
        /// <summary>
        /// determine whether the converter is sync1811
        /// </summary>
        public bool EC_getConverterContains1811()
        {
            return uiCtrlr.getContainsSYNC1811;
        }
        /// <summary>
        /// the required method to get all the device model list
        /// </summary>
        public List<string> EC_getDeviceModelList()
        {
            return uiCtrlr.getDeviceModelList();
        }
        /// <summary>
        /// The required method to get the latest device model list for cloning
        /// </summary>
        public List<string> EC_getLatestDeviceModelList()
        {
            return uiCtrlr.getLatestDeviceModelList();
        }
        public string EC_getProtocolFileFolder(string devId, string protocolName)
        {
            return UIController.getProtocolFileFolder(devId, protocolName);
        }
        /// <summary>
        /// determine whether hmi is supported or not
        /// </summary>
        public bool EC_isHMISupportAvail(string elementKey)
        {
            return uiCtrlr.isHMISupportAvail(elementKey);
        }
        #endregion

        #region Object Controller based functions

        public object EC_getChannel(string elementKey, string protocolName)
        {
            return objCtrlr.getChannel(elementKey, protocolName);
        }


        /// <summary>
        /// Calls the same lookup as EC_getChannel and treats any non-null result as an existing
        /// channel.
        /// </summary>
        public bool EC_isChannelExists(string elementKey, string protocolName)
        {
            object objChannel = null;
            objChannel = objCtrlr.getChannel(elementKey, protocolName);

            if (objChannel != null)
                return true;
            else
                return false;
        }

        public bool EC_ishsbTCPLinkConfigured(string elementKey)
        {
            return objCtrlr.isHSBTCPLinkConfigured(elementKey);
        }

        public int EC_getProtConfigChildCount(string elementKey)
        {
            return objCtrlr.getProtConfigChildCount(elementKey);
        }

        public void EC_updateCIDDeviceDetails(string sclFileName, string protocolName, string devID)
        {
            UIController.updateCIDDeviceDetails(sclFileName, protocolName, devID);
        }

        public void EC_createIEDMMSTagFile(string sclFileName)
        {
            UIController.createIEDMMSTagFile(sclFileName);
        }

        public Dictionary<string, string> EC_getCustomProtocolList()
        {
            return objCtrlr.getCustomProtocolList();
        }

        public bool EC_checkCanUseDB(string selectdFile, string configFile, string elementKey)
        {
            return UIController.checkCanUseDB(selectdFile, configFile, elementKey);
        }


        /// <summary>
        /// validProtocols is passed by reference, so the controller can change or replace the
        /// caller's list as well as return the count.
        /// </summary>
        public int EC_getInvalidCustomProtocolCount(string configFile, string devID, ref List<string> validProtocols, Dictionary<string, string> customProtcolList)
        {
            return UIController.getInvalidCustomProtocolCount(configFile, devID, ref validProtocols, customProtcolList);
        }

        public string EC_customProtocolFiles(List<string> validProtcols, string configFile)
        {
            return UIController.customProtocolFiles(validProtcols, configFile);
        }

        /// <summary>
        /// Method to get DisplayName of the device by using its element key
        /// </summary>
        /// <param name="elementKey">input element key</param>
        /// <returns>Device Display Name</returns>
        public string EC_getModelDisplayName(string elementKey)
        {
            return objCtrlr.getModelDisplayName(elementKey);
        }

        /// <summary>
        /// method to get the converter type
        /// </summary>
        public string EC_getConverterType(string elementKey)
        {
            return objCtrlr.getConverterType(elementKey);
        }

        public string EC_getLANIP(string elementKey)
        {
            return objCtrlr.getLANIP(elementKey);
        }

        /// <summary>
        /// Casts itype straight to the DCCP wrapper. If the REST back end is selected this throws
        /// InvalidCastException, and if getWrapper was never called the upload call throws
        /// NullReferenceException.
        /// </summary>
        public void EC_UploadFunc(CommParams paramObject)
        {
            EasyConnect.AppWrapper.Communication.DCCP.DCCPCommnWrapper wrapper = (EasyConnect.AppWrapper.Communication.DCCP.DCCPCommnWrapper)itype;
            wrapper.uploadFunc(paramObject);
        }



        /// <summary>
        /// Method to get VPN IP address of the device by using its element key
        /// </summary>
        /// <param name="elementKey">Input ele key</param>
        /// <returns>VPN IP Address</returns>
        public string EC_getVPNIP(string elementKey)
        {
            return objCtrlr.getVPNIP(elementKey);
        }

        /// <summary>
        /// Checks for HMI, FTP support etc for the device - LEGACY
        /// </summary>
        public bool EC_CheckDeviceFeatureSupport(string option,string elementKey)
        {
            return UIController.isDeviceFeatureSupported(option,elementKey);
        }

        public bool EC_isHMIAppRunning(string devID)
        {
            return uiCtrlr.isHMIAppRunning(devID);
        }

        /// <summary>
        /// The callback is stored in a static field, so it applies to every wrapper and each call
        /// replaces the handler set before.
        /// </summary>
        public void EC_SetCallbackNotifyMsg(CallbackDefinitions.DisplayMessageBoxCallbackUI handle)
        {
            CallbackDefinitions.notifyMsgCallback = handle;
        }

        public void EC_SetCallbackInvokeUI(CallbackDefinitions.InvokeUICallbackUI handle)
        {
            CallbackDefinitions.invokeUIFormCallback = handle;
        }

        /// <summary>
        /// Static, unlike the other callback setters, so it can be called without an instance. It
        /// overwrites the shared DCCP check handler.
        /// </summary>
        public static void EC_SetDCCPCallback(CallbackDefinitions.DCCPCheckCallback handle)
        {
            CallbackDefinitions.dccpCheckCallback = handle;
        }

        /// <summary>
        /// Method to set authentication details - Used in App which calls main EC dll
        /// </summary>
        public void EC_SetAuthentication(string authUsr, string authPasswd)
        {
            // The credentials are kept in static UIController fields, so they apply to the whole
            // process until they are set again.
            UIController.authUsr = authUsr;
            UIController.authPasswrd = authPasswd;
        }

        /// <summary>
        /// This Method is used to Select tree item by passing its elementKey
        /// </summary>
        public void EC_selectTreeItem(string eleKey,bool isExpand)
        {
            uiCtrlr.selectTreeItem(eleKey, isExpand);
        }

        public void EC_RefreshSelectedTreeNode()
        {
            uiCtrlr.RefreshSelectedTreeNode();
        }
        #endregion

        #region UpdateLibrary methods

        public void EC_SaveConfiguration(string fileName)
        {
            objCtrlr.saveConfiguration(fileName);
        }

        public void EC_OpenConfiguration(string fileName)
        {
            objCtrlr.openConfiguration(fileName);

        }
        #endregion

    }
}
