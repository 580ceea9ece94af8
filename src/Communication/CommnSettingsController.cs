/*
 * Routes communication-related button commands for a selected element to the matching dialog or
 * device operation. One lazily created instance holds a DCCP communication controller and the
 * configuration controller. Communicate takes an element key and a ButtonID, switches on the
 * button, and most handlers first call CheckForTrafficMonitor so that no operation starts while a
 * diagnostics window, a SYNC DB monitor or an online MRTU/FRTU view is open. Several handlers
 * choose between a network-wide form and a per-element form, based on the element type taken from
 * the key and on whether any devices are configured. CommnSettingsParameter carries the connection
 * values handed to the DCCP layer for a scan and for an IP change.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Windows.Forms;

using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Communication.DCCP;
using EasyConnect.Communication.DCCP.Reboot;
using EasyConnect.Communication.DCCP.Update;
using EasyConnect.Communication.DCCP.DownloadAllFiles;

using EasyConnect.UserInterface.Communication.REST;
using EasyConnect.Communication.DCCP.GatewayLog;
using EasyConnect.Communication.PDCDiagnostics;
using EasyConnect.EasyConnectObjects.Converters;
#endregion

namespace EasyConnect.Communication
{
    #region This class handles all the Different Communication related settings along with the DCC+ Protocol
    public class CommnSettingsController
    {
        /// <summary>
        /// Shared configuration controller that supplies the devices, channel names, converter
        /// objects and device controllers used by the handlers below.
        /// </summary>
        ConfigurationController configCtrller;

        // DCCP Communication Settings Start.
       DCCPCommnController dccpCommnController;
       
        // DCCP Communication Settings End.

        static CommnSettingsController instance;

        #region Singleton instance

        /// <summary>
        /// Creates the controller on the first call and returns that same object on every later
        /// call, so all callers share one DCCP controller and one configuration controller.
        /// </summary>
        public static CommnSettingsController Instance()
        {
            if (instance == null)
            {
                instance = new CommnSettingsController();
            }

            return instance;

        }

        /// <summary>
        /// Private, so instances come only from Instance(). It passes itself to the DCCP
        /// controller's own Instance method, which receives this object before it is stored in the
        /// static field.
        /// </summary>
        private CommnSettingsController()
        {

            dccpCommnController = DCCPCommnController.Instance(this);
            configCtrller = ConfigurationController.Instance();

        }
        #endregion

       
        #region method to handle the Communication

        /// <summary>
        /// Entry point for every communication button. An exception thrown by a handler, such as
        /// the missing-device or missing-channel errors from showDiagnostics or showPDCDiagnostics,
        /// is shown in a message box instead of propagating. The result is true in every case,
        /// including after an error, so a caller cannot detect failure from it.
        /// </summary>
        internal bool Communicate(string elementKey, ButtonID buttonID)
        {
            try
            {
                    communicateWithDCCP(elementKey, buttonID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }
        #endregion

        #region DCCP Communication Handlers.


        /// <summary>
        /// Maps each supported ButtonID to its handler; a ButtonID with no case here falls through
        /// and nothing happens. Some handlers take only the key or only the button, and the other
        /// argument is dropped for them.
        /// </summary>
        private void communicateWithDCCP(string elementKey, ButtonID buttonID)
        {
            switch (buttonID)
            {
                case ButtonID.VELDARIO_SCAN:
                    scan(buttonID);
                    break;

                case ButtonID.VELDARIO_IPCONFIG:
                    resetIP(buttonID);
                    break;

                case ButtonID.VELDARIO_DIAGNOSTICS:
                    showDiagnostics(elementKey);
                    break;

                case ButtonID.VELDARIO_UPLOAD:
                    upload(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_DOWNLOAD:
                    download(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_UPDATE:
                    update(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_VERSIONINFO:
                    versionInfo(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_RESTART:
                    restart(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_TIMEZONE_GET:
                    getTimeZoneInfo(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_STARTFIRMWARE:
                    startFirmware(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_STOPFIRMWARE:
                    stopFirmware(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_UPDATE_LICENSE:
                    updateLicense(buttonID);
                    break;

                case ButtonID.VELDARIO_UPDATE_PPP_FILES:
                    updatePPPFiles(buttonID);
                    break;

                case ButtonID.VELDARIO_GET_CIPLOG:
                    getCIPLogFile(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_SYNCDB_MONITOR:
                    showSYNCDBMonitor(elementKey);
                    break;

                case ButtonID.VELDARIO_DOWNLOADALL:
                    downloadAll(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_APPLY_CONFIG:
                    applyConfig(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_DB_DELETE:
                    dbDelete(elementKey, buttonID);
                    break;

                case ButtonID.VELDARIO_GATEWAY_LOG:                
                     getGatewayLogFile(elementKey);
                    break;

                case ButtonID.VELDARIO_PDC_DIAGNOSTICS:
                    showPDCDiagnostics(elementKey);
                    break;

                case ButtonID.VELDARIO_ROUTING_GET_CONFIG:
                    showRoutingConfigForm(elementKey);
                    break;

                case ButtonID.VELDARIO_ETH_PACKET_CAPTURE:
                    showPacketCaptureForm(elementKey);
                    break;

                case ButtonID.VELDARIO_RESET_SETTINGS:
                    resetSettings(elementKey);
                    break;

            }
        }

        /// <summary>
        /// Opens the reboot form for all devices when the key names no element, the devices node or
        /// the network design node, and at least one device exists. Any other key, or an empty
        /// device list, opens the per-element restart configurator. For example, a NetworkDesign
        /// key with zero configured devices still goes to fclsRestartConfigurator. dbDelete and
        /// restart open the same two forms and differ only in the ButtonID they pass.
        /// </summary>
        private void applyConfig(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            // GetElementType is evaluated up to three times, and the device count is read only
            // when the type is one of the three listed.
            if ((GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.None ||
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.Devices ||
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.NetworkDesign) && configCtrller.GetAllDevices().Count != 0)
            {
                DCCP.Reboot.fclsRestart rebootForm = new EasyConnect.Communication.DCCP.Reboot.fclsRestart(buttonID);
                rebootForm.ShowDialog();
            }
            else
            {
                fclsRestartConfigurator restartConfigForm = new fclsRestartConfigurator(elementKey, buttonID);
                restartConfigForm.ShowDialog();
            }
        }

        /// <summary>
        /// Same routing as applyConfig and restart; only the ButtonID handed to the chosen form
        /// differs.
        /// </summary>
        private void dbDelete(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            if ((GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.None ||
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.Devices ||
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.NetworkDesign) && configCtrller.GetAllDevices().Count != 0)
            {
                DCCP.Reboot.fclsRestart rebootForm = new EasyConnect.Communication.DCCP.Reboot.fclsRestart(buttonID);
                rebootForm.ShowDialog();
            }
            else
            {
                fclsRestartConfigurator restartConfigForm = new fclsRestartConfigurator(elementKey, buttonID);
                restartConfigForm.ShowDialog();
            }
        }

        #region Scan Related Operations
        /// <summary>
        /// Runs a DCCP scan synchronously and then shows its result. Unlike most handlers it does
        /// not call CheckForTrafficMonitor first.
        /// </summary>
        private void scan(ButtonID buttonID)
        {

            fclsScanConfigurator fclsScanConfiguratorObj;
            ScanResultParameter localScanResultParameter = new ScanResultParameter();
            CommnSettingsParameter scanParameter = new CommnSettingsParameter();
            // Only the button ID is set; the other fields keep their declared defaults, such as
            // port 2500 and a 20000 ms receive timeout.
            scanParameter.ID = buttonID;

            //Begin Scan in DCCP Protocol.
            localScanResultParameter = (ScanResultParameter)dccpCommnController.Scan(scanParameter);

            // Show it to User.
            fclsScanConfiguratorObj = fclsScanConfigurator.Instance(this,localScanResultParameter);
            // The scan form comes from fclsScanConfigurator.Instance rather than a constructor,
            // and its interface details and item list are refilled from the new result on each
            // scan.
            fclsScanConfiguratorObj.FillInterfaceDetails(localScanResultParameter);
            fclsScanConfiguratorObj.initScanItemList();
            
            // A form that is already on screen has just been refreshed with the new result.
            // ShowDialog on a visible form throws InvalidOperationException, so it is called only
            // when the form is hidden.
            if (!fclsScanConfiguratorObj.Visible)
                fclsScanConfiguratorObj.ShowDialog();

        }
       
        #endregion // Scan Related Operations

        #region IP Config Related Operations
        /// <summary>
        /// Opens the IP configuration dialog and hands it this controller; ChangeIP and ResetIP
        /// further down forward to the DCCP controller.
        /// </summary>
        private void resetIP(ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            // Show IP Configuration Dialog.
           fclsIPConfigurator fclsIPConfiguratorObj = new fclsIPConfigurator(this);
           fclsIPConfiguratorObj.ShowDialog();
           
        }

       

        #endregion // IP Config Related Opearions

        #region Traffic Monitor Related Operations
        /// <summary>
        /// Opens the traffic monitor for the device named by the key, keeping at most one open: an
        /// existing fclsDiagnostics window is restored and brought to front instead. When called
        /// through Communicate, the exceptions thrown here are shown in a message box there.
        /// </summary>
        public void showDiagnostics(string elementKey)
        {
            foreach (Form objForm in Application.OpenForms)
            {
                if (objForm is fclsDiagnostics)
                {
                    objForm.WindowState = FormWindowState.Normal;
                    objForm.BringToFront();
                    return;
                }
            }
            // A key that yields a null or empty device ID stops here with an error.
            string devid = GlobalData.KeyGenerator.GetDeviceID(elementKey);
            if (string.IsNullOrEmpty(devid))
                throw new Exception(Resource.selectadeviceforviewingthediagnostics);

            // A null channel list or one with no entries is rejected before the form is built.
            List<string> chlist = configCtrller.GetAllChannelNames(devid);
            if (chlist == null || chlist.Count < 1)
            {
                throw new Exception(Resource.pleaseconfigurechannelsforthedevice);
            }

            Converter deviceToUpdate = configCtrller.GetConverterObj(devid);
            fclsDiagnostics fclsDiagOBJ = new fclsDiagnostics(deviceToUpdate);
            // Shown modeless, so the user can keep working; while it stays open,
            // CheckForTrafficMonitor refuses the guarded operations.
            fclsDiagOBJ.Show();
        }

        #endregion

        #region SYNC DB Monitor Related Operations 
        /// <summary>
        /// Opens the SYNC DB monitor for a device, with at most one open at a time. Unlike
        /// showDiagnostics it catches its own exceptions, including the validation errors thrown
        /// below, and shows them with the error caption, so nothing propagates to Communicate.
        /// </summary>
        public void showSYNCDBMonitor(string elementKey)
        {
            try
            {
                foreach (Form objForm in Application.OpenForms)
                {
                    if (objForm is fclsDBMonitor)
                    {
                        objForm.WindowState = FormWindowState.Normal;
                        objForm.BringToFront();
                        return;
                    }
                }

                // Refused while the MRTU or FRTU online view is connected; these checks run only
                // after confirming that no monitor window is already open.
                if (Configuration.fclsMRTU.isMRTUOnline)
                {
                    MessageBox.Show(Resource.pleasedisconnectmrtuonlinemonitoringforviewingsyncdbmonitor, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Configuration.fclsFRTU.isFRTUOnline)
                {
                    MessageBox.Show(Resource.disconnectfrtuonlineviewbeforethisoperation,"FRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string devid = GlobalData.KeyGenerator.GetDeviceID(elementKey);
                if (string.IsNullOrEmpty(devid))
                    throw new Exception(Resource.selectadeviceforviewingthesyncdbmonitor);
               
                Converter deviceToUpdate = configCtrller.GetConverterObj(devid);

                // These converter types are rejected with an error before the DBMONEN check.
                if (deviceToUpdate.converterType == ConverterList.SYNC4000KPDCX ||
                    deviceToUpdate.converterType == ConverterList.KPG16 ||
                    deviceToUpdate.converterType == ConverterList.KSGL_M ||
                    deviceToUpdate.converterType == ConverterList.KSGL_P ||
                    deviceToUpdate.converterType == ConverterList.KSGL_S ||
                    deviceToUpdate.converterType==ConverterList.KSGLS1R1OEM||
                    deviceToUpdate.converterType == ConverterList.KSGLS2R1OEM||
                    deviceToUpdate.converterType == ConverterList.SYNC211)
                {
                    throw new Exception(Resource.syncdbmonitornotsupportedforthisdevice);
                }

                // When the device has a DBMONEN parameter, its text must parse to 1. For example,
                // "0" raises an error built from that parameter's header text, and non-numeric
                // text makes Convert.ToInt16 throw a FormatException, which the catch below also
                // shows. A device without the parameter passes this check.
                if (deviceToUpdate.Parameters.ContainsKey("DBMONEN"))
                {
                    if (Convert.ToInt16(((Parameter)deviceToUpdate.Parameters["DBMONEN"]).XmlInnerText) != 1)
                    {
                        throw new Exception(Resource.please +" "+ ((Parameter)deviceToUpdate.Parameters["DBMONEN"]).HeaderText +" "+ Resource.forthisdevice);
                    }
                }

                // The monitor receives both the converter and its device controller. It is shown
                // modeless, so CheckForTrafficMonitor refuses the guarded operations while it is
                // open.
                fclsDBMonitor fclsdbMonitorOBJ = new fclsDBMonitor(deviceToUpdate,
                    configCtrller.GetDeviceController(devid));
                fclsdbMonitorOBJ.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region Upload Related Operations
        /// <summary>
        /// Opens the upload form for the element with the flag false; ShowUpdateDevForm opens the
        /// same form and lets the caller set that flag.
        /// </summary>
        private void upload(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            fclsUploadFiles fclsuf = new fclsUploadFiles(elementKey, false);
            fclsuf.ShowDialog();
        }

        /// <summary>
        /// Same form as upload, for callers outside the button switch; it is still refused while a
        /// monitor or online view is open.
        /// </summary>
        internal void ShowUpdateDevForm(string elementKey, bool showOnlytheDev)
        {
            if (CheckForTrafficMonitor())
                return;

            fclsUploadFiles fclsuf = new fclsUploadFiles(elementKey, showOnlytheDev);
            fclsuf.ShowDialog();
        }
        #endregion

        #region Download Related Operations
        /// <summary>
        /// Network-wide keys with at least one device open the download-all form, the same form
        /// downloadAll opens unconditionally. Other keys open the generic download form in advanced
        /// mode and the standard per-element form otherwise.
        /// </summary>
        private void download(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            if ((GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.None || 
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.Devices || 
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.NetworkDesign) && configCtrller.GetAllDevices().Count != 0)
            {
                fclsDownloadAllFiles downloadform = new fclsDownloadAllFiles();
                downloadform.ShowDialog();
            }
            else
            {
                if (GlobalData.ApplicationData.isAdvancedMode)
                {
                    fclsGenericDownload downloadForm = new fclsGenericDownload(elementKey);
                    downloadForm.ShowDialog();
                }
                else
                {
                    fclsDownloadFiles downloadFileObj = new fclsDownloadFiles(elementKey);
                    downloadFileObj.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Opens the download-all form regardless of which element the key names; neither the key
        /// nor the button is passed to it.
        /// </summary>
        private void downloadAll(string elekey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            fclsDownloadAllFiles downloadform = new fclsDownloadAllFiles();
            downloadform.ShowDialog();
        }
        #endregion

        #region Update Firmware related operations
        /// <summary>
        /// For a network-wide key with devices, the firmware update form covers all devices unless
        /// every configured device is a SYNC941 or SYNC943. In that case the user is told to update
        /// each one individually. Other keys open the per-element update configurator.
        /// </summary>
        private void update(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            if ((GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.None || 
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.Devices || 
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.NetworkDesign) && configCtrller.GetAllDevices().Count != 0)
            {
                List<EasyConnectObjects.GenericObject> devicesList = new List<EasyConnectObjects.GenericObject>();
                devicesList = configCtrller.GetAllDevices();

                bool IsSEL941Device = false;
                // Each item is cast to Converter, so an item of another type throws
                // InvalidCastException. The flag stays true only if every device matches, because
                // the first non-matching device sets it false and ends the loop. For example,
                // [SYNC941, SYNC943] leaves it true, while [SYNC941, any other type] ends false
                // and opens fclsUpdateFirmware. The list is non-empty here because the branch
                // condition required a non-zero count.
                foreach (EasyConnect.EasyConnectObjects.Converters.Converter conv in devicesList)
                {
                    if (conv.converterType == ConverterList.SYNC941 || conv.converterType == ConverterList.SYNC943)
                    {
                        IsSEL941Device = true;
                    }
                    else
                    {
                        IsSEL941Device = false;
                        break;
                    }
                }

                if (IsSEL941Device)
                {
                    MessageBox.Show("SYNC941 device can only be updated when the particular device is selected.\nRight Click on Device and Update.", "Individual Update required", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    DCCP.Update.fclsUpdateFirmware fclsuf = new EasyConnect.Communication.DCCP.Update.fclsUpdateFirmware(elementKey, buttonID);
                    fclsuf.ShowDialog();
                }
            }
            else
            {
                fclsUpdateConfigurator fclsuf = new fclsUpdateConfigurator(elementKey, buttonID);
                fclsuf.ShowDialog();
            }
        }
        #endregion

        #region Version Info Related Operations
        /// <summary>
        /// Opens the version information form for the element after the monitor check.
        /// </summary>
        private void versionInfo(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            fclsVersionConfigurator fclsVersionConfiguratorObj = new fclsVersionConfigurator(elementKey, buttonID);
            fclsVersionConfiguratorObj.ShowDialog();
        }
        #endregion

        #region Get CIP Log file Related Operations
        /// <summary>
        /// Opens the CIP log form for the element and passes the button through.
        /// </summary>
        private void getCIPLogFile(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            fclsCIPLog fclsCIPLogObj = new fclsCIPLog(elementKey,buttonID);
            fclsCIPLogObj.ShowDialog();
        }
        #endregion

        #region Start Firmware Related Operations
        /// <summary>
        /// Start and stop firmware both open the restart configurator with only the ButtonID
        /// differing; neither has the network-wide branch that restart has.
        /// </summary>
        private void startFirmware(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            fclsRestartConfigurator startFirmwareConfiguratorObj = new fclsRestartConfigurator(elementKey, buttonID);
            startFirmwareConfiguratorObj.ShowDialog();
        }
        #endregion

        #region Stop Firmware Related Operations
        private void stopFirmware(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            fclsRestartConfigurator stopFirmwareConfiguratorObj = new fclsRestartConfigurator(elementKey, buttonID);
            stopFirmwareConfiguratorObj.ShowDialog();
        }
        #endregion

        #region Get Time Zone Info Related Operations
        /// <summary>
        /// Opens the time zone form and passes the key and button to it unchanged.
        /// </summary>
        private void getTimeZoneInfo(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            fclsTimezoneConfigurator fclsTZC = new fclsTimezoneConfigurator(elementKey, buttonID);
            fclsTZC.ShowDialog();
        }
        #endregion

        #region Restart Related Operations

        /// <summary>
        /// Same network-wide versus per-element routing as applyConfig and dbDelete, here with the
        /// restart button.
        /// </summary>
        private void restart(string elementKey, ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            if ((GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.None || 
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.Devices ||
                GlobalData.KeyGenerator.GetElementType(elementKey) == ElementType.NetworkDesign)
                && configCtrller.GetAllDevices().Count != 0)
            {
                DCCP.Reboot.fclsRestart rebootForm = new EasyConnect.Communication.DCCP.Reboot.fclsRestart(buttonID);
                rebootForm.ShowDialog();
            }
            else
            {
                fclsRestartConfigurator fclsRstConfigurator = new fclsRestartConfigurator(elementKey, buttonID);
                fclsRstConfigurator.ShowDialog();
            }
        }
        #endregion

        #region CreateIEDMMSTagFile
        /// <summary>
        /// Delegates to the configuration controller with the source SCL file name; nothing here
        /// checks the file.
        /// </summary>
        internal void CreateIEDMMSTagFile(string srcSCLFileName)
        {
            configCtrller.CreateIEDMMSTagFile(srcSCLFileName);
        }
        #endregion

        #region Change IP
        /// <summary>
        /// Sends the IP configuration parameters through the DCCP controller's SendToGPCController
        /// and returns the result object it gives back.
        /// </summary>
        internal CommnResultParameter ChangeIP(CommnSettingsParameter ipConfigParam)
        {
            CommnResultParameter resultParam = new ScanResultParameter();
            resultParam = dccpCommnController.SendToGPCController(ipConfigParam);
            return resultParam;
        }
        #endregion // Change IP

        #region method -----CheckForTrafficMonitor

        /// <summary>
        /// Returns true when an operation must not start, after telling the user and restoring the
        /// blocking window. An operation is blocked when a traffic monitor or SYNC DB monitor is
        /// open, or when an MRTU or FRTU form is open while its online flag is set. Forms are
        /// checked in Application.OpenForms order, and the first blocking one decides the message.
        /// An MRTU or FRTU form that is open but offline does not block, and the loop moves on.
        /// </summary>
        internal bool CheckForTrafficMonitor()
        {
            foreach (Form objForm in Application.OpenForms)
            {
                if (objForm is fclsDiagnostics)
                {
                    MessageBox.Show(Resource.closetrafficmonitorbeforethisoperation, Resource.trafficmonitor, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    objForm.WindowState = FormWindowState.Normal;
                    objForm.BringToFront();
                    return true;
                }
                else if (objForm is fclsDBMonitor)
                {
                    MessageBox.Show(Resource.closesyncdbmonitorbeforethisoperation, Resource.dbmonitor, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    objForm.WindowState = FormWindowState.Normal;
                    objForm.BringToFront();
                    return true;
                }
                else if (objForm is fclsMRTU)
                {
                    if (Configuration.fclsMRTU.isMRTUOnline)
                    {
                        MessageBox.Show(Resource.disconnectmrtuonlineviewbeforethisoperation, "MRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        objForm.WindowState = FormWindowState.Normal;
                        objForm.BringToFront();
                        return true;
                    }
                }
                else if (objForm is fclsFRTU)
                {
                    if (Configuration.fclsFRTU.isFRTUOnline)
                    {
                        MessageBox.Show(Resource.disconnectfrtuonlineviewbeforethisoperation,"FRTU ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        objForm.WindowState = FormWindowState.Normal;
                        objForm.BringToFront();
                        return true;
                    }
                }
            }
            // No open form blocks, so the caller may proceed.
            return false;
        }



        #endregion // method -----CheckForTrafficMonitor 
       
		
		#endregion // DCCP Communication Handlers.

        /// <summary>
        /// Forwards the data bytes, the MAC bytes and the byte count to the DCCP controller
        /// unchanged.
        /// </summary>
        internal void ResetIP(byte[] sData, byte[] tempMac, int noOfBytesToSend)
        {
            dccpCommnController.ResetIP(sData, tempMac, noOfBytesToSend);
        }

        #region Update License Related Operations

        /// <summary>
        /// Builds a license parameter that carries only the button ID and hands it, together with
        /// the DCCP controller, to the license update form.
        /// </summary>
        private void updateLicense(ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            DCCP.UpdateLicenseSettingsParameter ulSettingParam = new DCCP.UpdateLicenseSettingsParameter();
            ulSettingParam.ID = buttonID;
            DCCP.fclsUpdateLicense updateLicenseObj = new DCCP.fclsUpdateLicense(dccpCommnController, ulSettingParam);
            updateLicenseObj.ShowDialog();
        }

        #endregion

        #region Update PPP Files Related Operations

        /// <summary>
        /// Same pattern as updateLicense, with a download-file parameter and the download-file
        /// form.
        /// </summary>
        private void updatePPPFiles(ButtonID buttonID)
        {
            if (CheckForTrafficMonitor())
                return;

            DCCP.DownloadFileSettingsParameter dFileSettingParam = new DCCP.DownloadFileSettingsParameter();
            dFileSettingParam.ID = buttonID;
            DCCP.fclsDownloadFile downloadFileObj = new DCCP.fclsDownloadFile(dccpCommnController, dFileSettingParam);
            downloadFileObj.ShowDialog();
        }

        #endregion

        #region Show PDC Diagnostics Related Operations

        /// <summary>
        /// Opens the PDC diagnostics form with a null device controller and without the monitor
        /// check; showPDCDiagnostics is the path that supplies a device controller.
        /// </summary>
        internal void ShowPDCDiagnosticsForm()
        {
            frmPDCDiagnostics fPDCDiag = new frmPDCDiagnostics(null);
            fPDCDiag.ShowDialog();
        }

        #endregion

        /// <summary>
        /// Opens the general log form for the element after the monitor check.
        /// </summary>
        internal void ShowGenLogForm(string elementKey)
        {
            if (this.CheckForTrafficMonitor()) return;

            fclsGenLog genLogForm = new fclsGenLog(elementKey);
            genLogForm.ShowDialog();
        }

        #region Get Gateway Log file Related Operations
        /// <summary>
        /// The gateway log form is obtained from fclsGatewayLog.Instance with the key, not
        /// constructed here, and is then shown modally.
        /// </summary>
        private void getGatewayLogFile(string elementKey)
        {
            if (this.CheckForTrafficMonitor()) return;          

            fclsGatewayLog gwLogFile = fclsGatewayLog.Instance(elementKey);
            gwLogFile.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Like showDiagnostics, it restores an already open PDC diagnostics window instead of
        /// opening a second one. It throws when the key has no device ID or the device has no
        /// channels, and these exceptions reach the user through Communicate. Before opening, the
        /// user is reminded that alias names depend on the configuration matching the gateway's.
        /// The form receives the device controller and is modal. CheckForTrafficMonitor does not
        /// look for this form.
        /// </summary>
        public void showPDCDiagnostics(string elementKey)
        {
            //check whether window is already opened
            foreach (Form objForm in Application.OpenForms)
            {
                if (objForm is frmPDCDiagnostics)
                {
                    objForm.WindowState = FormWindowState.Normal;
                    objForm.BringToFront();
                    return;
                }
            }

            string devid = GlobalData.KeyGenerator.GetDeviceID(elementKey);
            if (string.IsNullOrEmpty(devid))
                throw new Exception("Select a device for viewing the pdc diagnostics.");

            List<string> chlist = configCtrller.GetAllChannelNames(devid);
            if (chlist == null || chlist.Count < 1)
            {
                throw new Exception("Please configure channels for the device.");
            }
            MessageBox.Show(" Please ensure the current easy connect configuration is matching \n with gateway configuration for displaying alias names.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Converter deviceToUpdate = configCtrller.GetConverterObj(devid);
            Configuration.DeviceMgmt.DeviceController devCtrller = configCtrller.GetDeviceController(devid);
            frmPDCDiagnostics frmPDCDiag = new frmPDCDiagnostics(devCtrller);
            frmPDCDiag.ShowDialog();
        }
        
        /// <summary>
        /// Opens the routing connection form and passes it the full element key.
        /// </summary>
        public void showRoutingConfigForm(string elementKey)
        {
            string devid = KeyGenerator.GetDeviceID(elementKey);

            Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig.fclsRoutingConnect fclsRoutingConnectForm =
                new Configuration.DeviceMgmt.SettingsConfiguration.RoutingConfig.fclsRoutingConnect(elementKey);
            fclsRoutingConnectForm.ShowDialog();
        }

        /// <summary>
        /// Opens the Ethernet packet capture form with the device ID taken from the key, not with
        /// the key itself.
        /// </summary>
        public void showPacketCaptureForm(string elementKey)
        {
            string devid = GlobalData.KeyGenerator.GetDeviceID(elementKey);

            UserInterface.Communication.DCCP.PacketCapture.fclsEthPacketCapture fclsPacketCapture =
                new UserInterface.Communication.DCCP.PacketCapture.fclsEthPacketCapture(devid);
            fclsPacketCapture.ShowDialog();
        }

        /// <summary>
        /// Opens the reset-settings form for the element after the monitor check.
        /// </summary>
        private void resetSettings(string elementKey)
        {
            if (CheckForTrafficMonitor())
                return;

            UserInterface.Communication.DCCP.ResetSettings.fclsResetSettings fclsResetSettingsForm =
                new UserInterface.Communication.DCCP.ResetSettings.fclsResetSettings(elementKey);
            fclsResetSettingsForm.ShowDialog();
        }

    }
    #endregion // This class handles all the Different Communication related settings along with the DCC+ Protocol

    #region Communication Enums and Parameters

    /// <summary>
    /// Parameter object handed to the DCCP controller for scans and IP changes; fields the caller
    /// does not set keep the defaults declared below.
    /// </summary>
    class CommnSettingsParameter
    {
            //// DC+ Properties Start

            internal ButtonID ID;
            internal string IPAddress;
            // Default port for sending commands.
            internal Int32 Port = 2500;
            // time in milisec to get response from device.
            internal Int32 ReceiveTimeout = 20000; 
            // end of dcc+ properties  
            internal Socket socClient = null;

            /// <summary>
            /// The class has no methods, so the SSL stream and TCP client stay null and
            /// IsSecureCommn stays false until a caller assigns them. The 20000 ms receive timeout
            /// above equals 20 seconds.
            /// </summary>
            internal System.Net.Security.SslStream sslStream = null;
            internal System.Net.Sockets.TcpClient sslClient = null;
            internal bool IsSecureCommn = false;
            /// <summary>
            /// deviceModel starts as an empty string rather than null.
            /// </summary>
            internal string deviceModel = string.Empty;

    }
    #endregion // Communication Enums and Parameters 

}
