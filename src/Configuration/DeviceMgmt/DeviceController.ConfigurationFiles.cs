/*
 * Connects a device's in-memory object tree (converterObj, htObjects) with its files on disk. The
 * full device configuration is saved to and loaded from XML through devXmlCtrlr. Each settings
 * area (LAN, dial-up, dial-in, SNMP, web server, RALBETO, TLS, firewall, port forwarding) is
 * handed to a manager class built with this controller. Event-and-alarm data from a device's
 * SQLite database is copied into station, bay and event-state lookup databases. Several load paths
 * fetch converterObj from configCtrlr by devID when it is still null, so devID must be set before
 * they run.
 */
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.GlobalData;
using EasyConnect.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.DBManagement.ProtocolDBManagement;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.LicenseMangmnt;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        #region Public Methods.

        /// <summary>
        /// Looks up the protocol ID for the channel's ProtocolType. An ID of zero returns false and
        /// leaves FIRM untouched. Otherwise the first firmware entry whose devName equals the
        /// latest converter name for this converter type is written into the channel's FIRM
        /// parameter. When no entry matches, or the list is empty, FIRM is cleared and a warning is
        /// shown. Both of these cases return true, so true means the protocol was known, not that
        /// firmware was found.
        /// </summary>
        public bool setCustomfirmware(GenericObject chnl,GenericObject conv)
        {
            ProtocolDBController _dbCtrl = ProtocolDBController.Instance();
            int protocolID = _dbCtrl.getProtocolID(chnl.ProtocolType);
            if (protocolID != 0)
            {
                bool isListContains = false;
                List<EasyConnect.GlobalData.FirmwareDetails> firmlist = _dbCtrl.getFirmwareDetails(protocolID);
                if (firmlist.Count != 0)
                {
                    foreach (FirmwareDetails fimlst in firmlist)
                    {

                        // The converter type is turned into a string before the name lookup. The
                        // cast throws InvalidCastException if conv is not a Converter.
                        if (fimlst.devName == modelVariantMap.getLatestConvName(Convert.ToString(((Converter)conv).converterType)))
                        {
                            Parameter param5 = (Parameter)chnl.Parameters["FIRM"];
                            // Both the cell value and the XML inner text get the file name, so the
                            // two stay in step.
                            param5.CellValue = param5.XmlInnerText = fimlst.fileName;
                            isListContains = true;
                            return true;
                        }
                    }
                }
                if (!isListContains)
                {
                    Parameter param5 =(Parameter)chnl.Parameters["FIRM"];
                    param5.CellValue = param5.XmlInnerText = string.Empty;
                    MessageBox.Show(Resource.customprotocolfirmwaredoesnotexistsfortheselectedprotocol, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passes the channel count, total and maximum row number straight to SaveXmlDoc and
        /// returns its result unchanged.
        /// </summary>
        public bool SaveConfiguration(int chnlCount, int totalNo, int maxRowNo)
        {
            return devXmlCtrlr.SaveXmlDoc(chnlCount, totalNo, maxRowNo);
        }

        /// <summary>
        /// Saves first so that the temporary XML file holds the current configuration before its
        /// path is returned. The save result is ignored, so the path is returned even when the save
        /// reports false.
        /// </summary>
        public string GetDeviceConfigFile(int ChnlCount, int totalNo, int maxRowNo)
        {
            SaveConfiguration(ChnlCount, totalNo, maxRowNo);
            return devXmlCtrlr.TmpXmlFile;
        }

        /// <summary>
        /// A missing key gives null from the Hashtable indexer and so an empty list. A key that
        /// maps to a different object type makes the cast throw.
        /// </summary>
        public List<string> GetDialupFiles(string dialupKey)
        {
            DialupDBMgmt dialupMgmt = new DialupDBMgmt(this);
            Dialup dialupObj = (Dialup)htObjects[dialupKey];
            if (dialupObj != null)
            {
                return dialupMgmt.GetDialupFiles(dialupObj);
            }
            return new List<string>();
        }

        public List<string> GetDialinFiles(string dialinKey, string folderName)
        {
            DialInDBMgmnt dialinMgmt = new DialInDBMgmnt(this);
            DialinSettings dialinObj = (DialinSettings)htObjects[dialinKey];
            if (dialinObj != null)
            {
                return dialinMgmt.GetDialinFiles(dialinObj, folderName);
            }
            return new List<string>();
        }

        /// <summary>
        /// The SNMP manager also receives the object's child list along with the object itself.
        /// </summary>
        public List<string> GetSNMPFiles(string snmpObjkey)
        {
            SNMPDBMgmt snmpMgmt = new SNMPDBMgmt(this);
            SNMPObject snmpObj = (SNMPObject)htObjects[snmpObjkey];

            if (snmpObj != null)
            {
                return snmpMgmt.GetSNMPFiles(snmpObj, snmpObj.ChildList);
            }
            return new List<string>();
        }

        /// <summary>
        /// Unlike the other file getters, the object is passed in directly rather than looked up by
        /// key, and devID goes to the manager with it.
        /// </summary>
        public List<string> GetWebHMIFiles(Webserver webHMIObj)
        {
            WebServerDBMgmt webHMIMgmt = new WebServerDBMgmt(this);
            if (webHMIObj != null)
            {
                return webHMIMgmt.GetWebHMIFiles(webHMIObj, devID);
            }

            return new List<string>();
        }

        /// <summary>
        /// Fetches the LAN settings object from the converter and saves it only when present.
        /// converterObj must already be set here, since this path does not fetch it the way
        /// LoadLanSettingsFile does.
        /// </summary>
        public void SaveLanSettingsFile()
        {
            LanSettDBMgmt lanMgmt = new LanSettDBMgmt(this);
            GenericObject obj = (GenericObject)converterObj.GetLanSettingsObj();
            if (obj != null)
            {
                lanMgmt.SaveLanSettings(obj);
            }
        }

        public void SaveDialupSettingsFile()
        {
            DialupDBMgmt dialupMgmt = new DialupDBMgmt(this);
            Dialup obj = (Dialup)converterObj.GetDialupSettingsObj();
            if (obj != null)
            {
                dialupMgmt.SaveDialupSettings(obj);
            }
        }

        public void SaveDialinSettingsFile()
        {
            DialInDBMgmnt dialinMgmt = new DialInDBMgmnt(this);
            DialinSettings obj = (DialinSettings)converterObj.GetDialinSettingsObj();
            if (obj != null)
            {
                dialinMgmt.SaveDialinSettings(obj);
            }
        }

        public void SaveSNMPSettingsFile()
        {
            SNMPDBMgmt snmpMgmt = new SNMPDBMgmt(this);
            SNMPObject obj = (SNMPObject)converterObj.GetSNMPSettingsObj();
            if (obj != null)
            {
                // SNMP is saved by creating its files from the object and its child list, not
                // through a Save call like the other areas.
                snmpMgmt.CreateSNMPFiles(obj, obj.ChildList);
            }

        }
        /// <summary>
        /// Keeps the display name up to the first " :". For example, "Device1 : Port" becomes
        /// "Device1". If " :" is absent, IndexOf returns -1 and Substring throws
        /// ArgumentOutOfRangeException. This uses the ConverterObj property and the certificate
        /// field, not a new Certificate.
        /// </summary>
        public void SaveTLSSettingsFile(string devid)
        {
            string displayname = ConverterObj.GetDisplayName();
            displayname = displayname.Substring(0, displayname.IndexOf(" :"));
            certificate.SaveTLSCertificate(devid,displayname);
        }

        public void SaveRALBETOSettings()
        {
            RALBETOSettingsManagement ralbetoObj = new RALBETOSettingsManagement(this);
            GenericObject objRALBETOSettings = (GenericObject)converterObj.GetRALBETOSettingsObj();
            if (objRALBETOSettings != null)
            {
                ralbetoObj.CreateRALBETOFile(objRALBETOSettings);
            }
        }

        public void SaveFireWallSettingsFile()
        {
        }

        public void SaveWebServerSettingsFile()
        {
            WebServerDBMgmt webMgmt = new WebServerDBMgmt(this);
            Webserver obj = (Webserver)converterObj.GetWebServrSettingsObj();
            if (obj != null)
            {
                webMgmt.SaveWebServerSettings(obj);
            }
        }

        /// <summary>
        /// Fills parent from the given XML document through the XML controller and returns its
        /// success flag.
        /// </summary>
        public bool LoadConfiguration(GenericObject parent, XmlDocument tempXMLDoc)
        {
            return devXmlCtrlr.LoadXML(parent, tempXMLDoc);
        }

        /// <summary>
        /// Finds the first ProtocolConfiguration child of the converter, then its first Globals
        /// child. The outer loop stops after that first ProtocolConfiguration even if it has no
        /// Globals, leaving obj null. Always returns true.
        /// </summary>
        public bool LoadEventAndAlarmConfiguration(bool isUpload)
        {
            GenericObject obj = null;
            foreach (GenericObject _protocols in converterObj.ChildList)
            {
                if (_protocols.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                {
                    foreach (GenericObject _globals in _protocols.ChildList)
                    {
                        if (_globals.ElementType == GlobalData.ElementType.Globals)
                        {
                            obj = _globals;
                            break;
                        }
                    }
                    break;
                }
            }

            string eventAlarmDBPath = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + EventAndAlarmDB.DBFileName;

            // When the device's event database exists, a Globals node is required. It then gains
            // an EventsAndAlarms child if missing, station and bay lists are rebuilt on upload,
            // and event states are merged.
            if (File.Exists(eventAlarmDBPath))
            {
                GenericObject eventAlarmObj = obj.GetChild(ElementType.EventsAndAlarms);

                // LoadElement creates the EventsAndAlarms node under Globals with a count of 1
                // only when GetChild found none, so reloading does not add a second one.
                if (eventAlarmObj == null)
                    eventAlarmObj = LoadElement(obj, ElementType.EventsAndAlarms, null, null, 1);

                if (isUpload)
                    loadStationBaylist();

                loadEventStates();
            }
            return true;
        }

        /// <summary>
        /// Only checks that the device license database file exists. A missing file shows an error
        /// box and returns false.
        /// </summary>
        public bool loadDeviceLicense(bool isUpload)
        {
            string devLicensePath = ProjectFileController.Instance().GetDeviceLicenseInfoFolder(devID) + devLicenseController.DBFileName;

            if (!File.Exists(devLicensePath))
            {
                MessageBox.Show("Device License not Found.", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds station and bay name lists per station number from the alias, station and bay
        /// description columns of DataLogConfig. It writes them to the device's
        /// DeviceStationBayList.db and then to StationBayList.db in the working folder. Any
        /// exception is swallowed, so a failure part way can leave some tables written and others
        /// not.
        /// </summary>
        public void loadStationBaylist()
        {
            try
            {
                // ht maps a station number string to its station names; htTemp maps the same key
                // to its bay names.
                Hashtable ht = new Hashtable(), htTemp = new Hashtable();
                string evntBayDB = "Data source=" + ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + EventAndAlarmDB.DBFileName + ";Version=3;";

                string query = "select nodAliasName,stationDesc,bayDesc from DataLogConfig";
                SQLiteConnection stationbaydbcon = new SQLiteConnection(evntBayDB);
                DataTable dt = GenericFunctions.getDBValues(stationbaydbcon, query);

                foreach (Station m in GetAllStations())
                {
                    if (m.ElementType == ElementType.MasterStation)
                    {
                        // Each master station is seeded with default names, for example station 4
                        // gets "Station_4" and "Bay_4". StationNo must be unique among master
                        // stations, because a repeat makes Hashtable.Add throw and the catch ends
                        // the method before anything is written.
                        ht.Add(m.StationNo.ToString(), new List<string>() { "Station_" + m.StationNo });
                        htTemp.Add(m.StationNo.ToString(), new List<string>() { "Bay_" + m.StationNo });
                    }
                }
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows are matched to stations by alias. An alias with no station makes
                        // mstn null, and the next dereference throws into the catch.
                        Station mstn = GetStation(dr.ItemArray[0].ToString());

                        if (!string.IsNullOrEmpty(dr.ItemArray[1].ToString()))
                        {
                            // A station that is not a master station gets a new list holding only
                            // its description. For example, non-master station 3 with "North"
                            // gives ht["3"] = ["North"], and the insert loop below still adds its
                            // default name.
                            if (ht.Contains(mstn.StationNo.ToString()))
                            {
                                List<string> stnNames = (List<string>)ht[mstn.StationNo.ToString()];
                                // Descriptions are kept distinct per station. Two rows for station
                                // 5 both reading "Sub A" give ["Station_5", "Sub A"].
                                if (!stnNames.Contains(dr.ItemArray[1].ToString()))
                                    stnNames.Add(dr.ItemArray[1].ToString());
                            }
                            else
                            {
                                ht.Add(mstn.StationNo.ToString(), new List<string>() { dr.ItemArray[1].ToString() });
                            }
                        }
                        if (!string.IsNullOrEmpty(dr.ItemArray[2].ToString()))
                        {
                            if (htTemp.Contains(mstn.StationNo.ToString()))
                            {
                                List<string> bayNames = (List<string>)htTemp[mstn.StationNo.ToString()];
                                if (!bayNames.Contains(dr.ItemArray[2].ToString()))
                                    bayNames.Add(dr.ItemArray[2].ToString());
                            }
                            else
                            {
                                htTemp.Add(mstn.StationNo.ToString(), new List<string>() { dr.ItemArray[2].ToString() });
                            }
                        }
                    }
                }

                // This second database is per device because its folder comes from devID, unlike
                // the StationBayList.db written further down.
                evntBayDB = "Data source=" + ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + "\\DeviceStationBayList.db;Version=3";

                SQLiteConnection stbydbcon = new SQLiteConnection(evntBayDB);
                
                EventAlarmConstants.createDBTables("ConfiguredBays", stbydbcon);
                EventAlarmConstants.createDBTables("ConfiguredStations", stbydbcon);
                List<string> dbs = new List<string>();
                dbs.Add("begin transaction");
                foreach (string nodeName in ht.Keys)
                {
                    // The default name is queued only when isStationBayExists returns 0. Rerunning
                    // therefore does not duplicate it, and it is stored with isDefault TRUE.
                    if (EventAlarmConstants.isStationBayExists("ConfiguredStations", stbydbcon, "Station_" + nodeName, Convert.ToInt32(nodeName)) == 0)
                    {
                        // nodeName comes from StationNo, so it is numeric and can be placed
                        // unquoted in the SQL and parsed by Convert.ToInt32.
                        dbs.Add("insert or replace into ConfiguredStations (NODEID,ConfiguredStations,isDefault) values (" + nodeName + ",'" + "Station_" + nodeName + "','TRUE')");
                    }

                    foreach (string val in (List<string>)ht[nodeName])
                    {
                        if (val != "Station_" + nodeName)
                        {
                            // The default name is skipped because it was handled above. Single
                            // quotes are doubled for the SQL literal, so "Main's" is written as
                            // 'Main''s', and these rows carry isDefault FALSE.
                            dbs.Add("insert or replace into ConfiguredStations (NODEID,ConfiguredStations,isDefault) values (" + nodeName + ",'" + val.Replace("'", "''") + "','FALSE')");
                        }
                    }
                }

                // The begin and end statements wrap the whole batch, so all station rows are sent
                // as one transaction.
                dbs.Add("end transaction");
                List<SQLiteCommand> cmds = new List<SQLiteCommand>();
                GenericFunctions.insertValuesAtOnce(stbydbcon, dbs, cmds);
                dbs.Clear();

                dbs.Add("begin transaction");
                foreach (string nodeName in htTemp.Keys)
                {
                    if (EventAlarmConstants.isStationBayExists("ConfiguredBays", stbydbcon, "Bay_" + nodeName, Convert.ToInt32(nodeName)) == 0)
                    {
                        dbs.Add("insert or replace into ConfiguredBays (NODEID,ConfiguredBays,isDefault) values (" + nodeName + ",'" + "Bay_" + nodeName + "','TRUE')");
                    }

                    foreach (string val in (List<string>)htTemp[nodeName])
                    {
                        if (val != "Bay_" + nodeName)
                        {
                            dbs.Add("insert or replace into ConfiguredBays (NODEID,ConfiguredBays,isDefault) values (" + nodeName + ",'" + val.Replace("'", "''") + "','FALSE')");
                        }
                    }
                }
                dbs.Add("end transaction");
                // A fresh command list is used for the bay batch, and dbs was cleared above so the
                // station statements are not sent again.
                cmds = new List<SQLiteCommand>();
                GenericFunctions.insertValuesAtOnce(stbydbcon, dbs, cmds);
                dbs.Clear();



                // This database path does not depend on devID, so all devices share it. Names are
                // checked by name with 0 in the node argument, so a name used by two stations is
                // stored once.
                string evntBayDBList = "Data source=" + ProjectFileController.Instance().WorkingFolder + "\\StationBayList.db;Version=3";

                SQLiteConnection stbydblistcon = new SQLiteConnection(evntBayDBList);
                EventAlarmConstants.createDBTables("Bays", stbydblistcon);
                EventAlarmConstants.createDBTables("StationList", stbydblistcon);
                
                foreach (List<string> collection in ht.Values)
                {
                    for (int i = 0; i < collection.Count; i++)
                    {
                        if (EventAlarmConstants.isStationBayExists("StationList", stbydblistcon, collection[i], 0) == 0)
                        {
                            EventAlarmConstants.insertStationBay("StationList", stbydblistcon, collection[i]);
                        }
                    }
                }

                foreach (List<string> collection in htTemp.Values)
                {
                    for (int i = 0; i < collection.Count; i++)
                    {
                        if (EventAlarmConstants.isStationBayExists("Bays", stbydblistcon, collection[i], 0) == 0)
                        {
                            EventAlarmConstants.insertStationBay("Bays", stbydblistcon, collection[i]);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the eight digital and analog state description columns from the device's
        /// DataLogConfig. Each non-empty value is added to both EventStates and ConfiguredStates in
        /// EventStates.db in the application startup folder, if it is not already there. Errors are
        /// swallowed.
        /// </summary>
        private void loadEventStates()
        {
            try
            {
                string evntStatesDB = Application.StartupPath + "\\EventStates.db";

                string query = "select digOnStatDesc,digOffStatDesc,digInterStatDesc,digFaultStatDesc,anlgHHStatDesc,anlgHStatDesc,anlgLLStatDesc,anlgLStatDesc from DataLogConfig";
                string evntBayDB = "Data source=" + ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID) + EventAndAlarmDB.DBFileName + ";Version=3;";
                SQLiteConnection stbydbcon = new SQLiteConnection(evntBayDB);
                DataTable dt = GenericFunctions.getDBValues(stbydbcon, query);

                if (dt.Rows.Count > 0)
                {
                    // The state database connection string is built only when there are rows to
                    // merge.
                    evntStatesDB = "Data source=" + evntStatesDB + ";Version=3;";
                    SQLiteConnection evntStatcon = new SQLiteConnection(evntStatesDB);

                    foreach (DataRow dr in dt.Rows)
                    {
                        for (int i = 0; i < dr.ItemArray.Length; i++)
                        {
                            // A database NULL comes back as DBNull, whose ToString is an empty
                            // string, so NULL cells are skipped along with empty ones.
                            if (dr.ItemArray[i] != null && !string.IsNullOrEmpty(dr.ItemArray[i].ToString()))
                            {

                                // Each value is checked and inserted on its own, so the same text
                                // in several columns or rows ends up as one entry per table.
                                string[] values = { dr.ItemArray[i].ToString() };
                                if (EventAlarmConstants.isEventExists("EventStates", evntStatcon, values) == 0)
                                {
                                    EventAlarmConstants.insertEvents("EventStates", evntStatcon, values);
                                }
                                if (EventAlarmConstants.isEventExists("ConfiguredStates", evntStatcon, values) == 0)
                                {
                                    EventAlarmConstants.insertEvents("ConfiguredStates", evntStatcon, values);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills converterObj from configCtrlr first when it is null, so the LAN object can be read
        /// from it.
        /// </summary>
        public void LoadLanSettingsFile()
        {
            LanSettDBMgmt lanMgmt = new LanSettDBMgmt(this);
            if (converterObj == null)
            {
                converterObj = configCtrlr.GetConverterObj(devID);
            }
            GenericObject obj = (GenericObject)converterObj.GetLanSettingsObj();
            if (obj != null)
            {
                lanMgmt.LoadLanSettings(obj);
            }
        }
        /// <summary>
        /// Unlike the LAN load, this and the next plain load methods pass only this controller to
        /// their manager and do not fill converterObj first.
        /// </summary>
        public void LoadRALBETOSettingsFile()
        {
            RALBETOSettingsManagement ralbetoObj = new RALBETOSettingsManagement(this);
            ralbetoObj.LoadRALBETOSettings();
        }
        public void LoadDialupSettingsFile()
        {
            DialupDBMgmt dialupMgmt = new DialupDBMgmt(this);
            dialupMgmt.LoadDialupSettings();
        }
        public void LoadDialInSettingsFile()
        {
            DialInDBMgmnt dialinMgmt = new DialInDBMgmnt(this);
            dialinMgmt.LoadDialinSettings();
        }
        public void LoadSNMPSettingsFile()
        {
            SNMPDBMgmt snmpMgmt = new SNMPDBMgmt(this);
            snmpMgmt.LoadSNMPSettings();
        }
        public void LoadWebServerSettingsFile()
        {
            WebServerDBMgmt webMgmt = new WebServerDBMgmt(this);
            webMgmt.LoadWebServerSettings();
        }

        /// <summary>
        /// Builds a new Certificate bound to this controller rather than using the certificate
        /// field that SaveTLSSettingsFile uses.
        /// </summary>
        public void LoadTLSFiles()
        {
            Certificate cert = new Certificate(this);
            cert.LoadTLSCredentials();
        }
        /// <summary>
        /// Firewall settings are loaded through the NAT table loader.
        /// </summary>
        public void LoadFireWallSettingsFile()
        {
            FireWallSettDBMgmnt firewallMgmt = new FireWallSettDBMgmnt(this);
            firewallMgmt.loadNATTable();
        }
        /// <summary>
        /// The port forwarding table is loaded through its own manager built with this controller.
        /// </summary>
        public void LoadPortForwardTable()
        {
            portForwardingDBMgmt portfwdDBMgmt = new portForwardingDBMgmt(this);
            portfwdDBMgmt.loadPFWDTable();
        }
        /// <summary>
        /// Makes sure converterObj is set before the manager, which holds this controller, loads
        /// the revision's settings. The dial-up, dial-in and SNMP revision loaders below follow the
        /// same order.
        /// </summary>
        public void LoadRALBETOSettingsOnRevision()
        {
            if (converterObj == null)
            {
                converterObj = configCtrlr.GetConverterObj(devID);
            }
            RALBETOSettingsManagement ralbetoObj = new RALBETOSettingsManagement(this);
            ralbetoObj.LoadRALBETOSettingsOnRevision();
        }
        public void LoadDialupSettingsOnRevision()
        {
            if (converterObj == null)
            {
                converterObj = configCtrlr.GetConverterObj(devID);
            }
            DialupDBMgmt dialupMgmt = new DialupDBMgmt(this);
            dialupMgmt.LoadDialUpSettingsOnRevisionLoad();
        }
        public void LoadDialInSettingsOnRevision()
        {
            if (converterObj == null)
            {
                converterObj = configCtrlr.GetConverterObj(devID);
            }
            DialInDBMgmnt dialinMgmt = new DialInDBMgmnt(this);
            dialinMgmt.LoadDialinSettingsOnRevisionLoad();
        }
        public void LoadSNMPSettingsOnRevision()
        {
            if (converterObj == null)
            {
                converterObj = configCtrlr.GetConverterObj(devID);
            }
            SNMPDBMgmt snmpMgmt = new SNMPDBMgmt(this);
            snmpMgmt.LoadSNMPSettingsOnRevisionLoad();
        }
        /// <summary>
        /// Makes the same call as LoadTLSFiles and does not fill converterObj first.
        /// </summary>
        public void LoadTLSFilesOnRevision()
        {
            Certificate cert = new Certificate(this);
            cert.LoadTLSCredentials();
        }
        /// <summary>
        /// Makes the same call as LoadFireWallSettingsFile and does not fill converterObj first.
        /// </summary>
        public void LoadFireWallSettingsOnRevision()
        {
            FireWallSettDBMgmnt firewallMgmt = new FireWallSettDBMgmnt(this);
            firewallMgmt.loadNATTable();
        }
        #endregion Public Methods.

        #region Add Device Functionality.
        /// <summary>
        /// Adds a converter only for the two SYNC2111 types and does nothing for any other type.
        /// The existing converterObj field is what gets passed on.
        /// </summary>
        public void AddFRTUNode(GenericObject convObj, ConverterList converterType)
        {
            if (converterType == ConverterList.SYNC2111M2)
                configCtrlr.AddConverter(ConverterList.SYNC2111M2, DevID, this, converterObj);
            else if (converterType == ConverterList.SYNC2111M3)
                configCtrlr.AddConverter(ConverterList.SYNC2111M3, DevID, this, converterObj);
        }
        /// <summary>
        /// converterObj is replaced before fclsFRTU.Instance runs, so anything it reads through
        /// this controller sees the new converter. The cast throws if convObj is not a Converter.
        /// </summary>
        public void AddFRTUDevice(GenericObject convObj, Dictionary<string, Hashtable> module, Dictionary<int, Dictionary<int, Hashtable>> rowVal, int noOfCard)
        {
            this.converterObj = ((Converter)convObj);

            fclsFRTU.Instance(DevID, module, this, rowVal, noOfCard);
        }
        /// <summary>
        /// converterObj is set first here too, so that fclsMRTU.Instance receives this controller
        /// with the new converter already in place.
        /// </summary>
        public void AddMRTUDevice(GenericObject convObj, Dictionary<int, Dictionary<int, Hashtable>> rowVal)
        {
            this.converterObj = ((Converter)convObj);

            fclsMRTU.Instance(DevID, this, rowVal);

        }
        #endregion Add Device Functionality.
    }
}
