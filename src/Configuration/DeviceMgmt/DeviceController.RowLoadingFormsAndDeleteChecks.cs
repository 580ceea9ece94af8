/*
 * Builds the configuration objects of one device as they are loaded or pasted, picks the editing
 * form for a selected tree element, and decides whether an element may be deleted. Each Load
 * method asks objCtrlr for a fresh object with default parameters and overlays only the loaded
 * values that differ, using UpdateType.LOAD. It then saves the object under its parent, registers
 * it in htObjects and inserts it into the device XML through devXmlCtrlr. GetSelectedForm resolves
 * the element through htObjects and hands it to the protocol, converter or settings controller for
 * its type. CanDelete and CanDeleteRow return false when the user declines a warning or when the
 * HMI builder application for this device is running.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.PortForwarding;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        /// <summary>
        /// Creates a child page under parentObj, registers it in htObjects and adds a matching node
        /// to the configurator tree under the parent's key, then returns the new object. The parent
        /// is looked up in htObjects by its key, so parentObj must already be registered there.
        /// </summary>
        public GenericObject LoadHMIPage(GenericObject parentObj, ElementType eleType, string pageName)
        {
            GenericObject treeObj = null;
            // Only ElementType.HMIPage creates an object; for any other type treeObj stays null.
            switch (eleType)
            {
                case ElementType.HMIPage:
                    treeObj = objCtrlr.CreateHMIPage(htObjects[parentObj.Elementkey], pageName);
                    // htObjects is keyed by element key; a dictionary Add throws if the key is
                    // already present.
                    htObjects.Add(treeObj.Elementkey, treeObj);
                    break;
                default:
                    break;
            }
            // need to tell configurator that we've added a new object
            TreeItem newItem = new TreeItem(treeObj.Name, treeObj.Elementkey, treeObj.ElementType);
            configurator.InsertTreeItem(parentObj.Elementkey, newItem);

            return treeObj;
        }

        /// <summary>
        /// Rebuilds one profile row under stationObj from loadedParameters, which is keyed like the
        /// row's own Parameters table. It also records ispasteOperation in the shared
        /// isPasteOperation field. The row is saved at position rowNo, registered in htObjects,
        /// written to the device XML and returned. protocolType is not read here.
        /// </summary>
        public Row LoadProfileRow(Station stationObj, Hashtable loadedParameters, string protocolType, int rowNo, bool isDiagPoint, RowType rowType, bool ispasteOperation)
        {
            // The new row starts with default parameters; the loop below replaces only the ones
            // that came with the loaded data.
            Row rowObj = objCtrlr.GetNewProfileRow(stationObj, isDiagPoint, rowType,true);
            isPasteOperation = ispasteOperation;
            // Keys missing from loadedParameters keep their defaults. Equal values are skipped so
            // that ModifyParameter, and whatever it does to dependent parameters, runs only for
            // real changes.
            foreach (DictionaryEntry de in rowObj.Parameters)
            {
                if (loadedParameters.ContainsKey(de.Key))
                {
                    Parameter rowObjParam = (Parameter)de.Value;
                    Parameter loadedObjParam = (Parameter)loadedParameters[de.Key];
                    if (rowObjParam.XmlInnerText != loadedObjParam.XmlInnerText)
                    {
                        List<Parameter> oldDependentObjParam;
                        // The parameters reported back through oldDependentObjParam are not used
                        // during a load.
                        rowObj.ModifyParameter(rowObjParam, loadedObjParam.XmlInnerText,out  oldDependentObjParam, UpdateType.LOAD);
                    }
                }
            }
            // On paste, the copied NAME is replaced by the logic name that the owning converter
            // computes for this station and row. This keeps the pasted row from reusing the name
            // of its source.
            if (isPasteOperation)
            {
                if (rowObj.Parameters["NAME"] != null)
                {
                   // The converter is found by walking up from the station with
                   // GetParent(ElementType.Converter).
                   string logName = (stationObj.GetParent(ElementType.Converter) as Converter).getLogicName(stationObj, rowObj);
                   List<Parameter> oldDependentObjParam;
                   rowObj.ModifyParameter((Parameter)rowObj.Parameters["NAME"], logName, out oldDependentObjParam, UpdateType.LOAD);
                
                }
            }
            // Saving happens after the parameter overlay, so the row is stored at rowNo with the
            // loaded values already applied.
            rowObj.Save(stationObj, rowNo, false);
            

            
            // A row whose NAME is still empty after loading gets a default logic name generated
            // from its parent. This step runs after Save and goes through ModifyParameter like any
            // other change.
            if (rowObj.Parameters["NAME"] != null)
            {
                Parameter objParameter = (Parameter)rowObj.Parameters["NAME"];
                if (objParameter.XmlInnerText == string.Empty)
                {
                    objParameter.XmlInnerText = rowObj.generateDefLogicName(rowObj.Parent);
                    List<Parameter> oldDependentObjParam = new List<Parameter>();
                    rowObj.ModifyParameter(objParameter, objParameter.XmlInnerText,out  oldDependentObjParam, UpdateType.LOAD);
                }
            }

            // Registration and XML insertion come after Save and naming, so both see the final
            // parameters.
            htObjects.Add(rowObj.Elementkey, rowObj);
            devXmlCtrlr.InsertToXML(stationObj, rowObj);

            // Only rows that carry a LOGICEN parameter set to "1" trigger this, and only when
            // isLogicEngineMasterExists() reports false. The key passed is the element three
            // parents above the row.
            if (rowObj.Parameters.Contains("LOGICEN") && !isLogicEngineMasterExists())
            {
                if (((Parameter)rowObj.Parameters["LOGICEN"]).XmlInnerText == "1")
                {
                    configCtrlr.AddVariableChilds(rowObj.Parent.Parent.Parent.Elementkey);
                }
            }

            return rowObj;
        }

        /// <summary>
        /// Returns a new special-function row for the given device ID, cast from what
        /// objCtrlr.CreateSpecialFunctionsRow creates. It is not saved, registered or written to
        /// XML here.
        /// </summary>
        public SpecialFunction createRTUSpecialFunctionRow(String deviceID)
        {
            SpecialFunction tmpSF;
            tmpSF = (SpecialFunction)objCtrlr.CreateSpecialFunctionsRow(deviceID);
            return (tmpSF);
        }

        /// <summary>
        /// Rebuilds one special-function row beneath rowObj from loadedParameters and saves it at
        /// position fnNo. It registers the row in htObjects, writes it to the XML and indexes it in
        /// addedSpFunctions by the CellValue of its OFFSETNUM parameter. The row is created with
        /// the controller's devID field, not with any argument. protocolType is not read here.
        /// </summary>
        public void LoadSpecialFunction(Row rowObj, Hashtable loadedParameters, string protocolType, int fnNo)
        {
            SpecialFunction specialRowObj = (SpecialFunction)objCtrlr.CreateSpecialFunctionsRow(devID);
            foreach (DictionaryEntry de in specialRowObj.Parameters)
            {
                if (loadedParameters.ContainsKey(de.Key))
                {
                    Parameter spFnRowObjParam = (Parameter)de.Value;
                    Parameter loadedObjParam = (Parameter)loadedParameters[de.Key];
                    if (spFnRowObjParam.XmlInnerText != loadedObjParam.XmlInnerText)
                    {
                        // A changed OFFSETNUM is stored as a composite value, not as its raw text.
                        // The value is built from the channel number, station number, row number
                        // and offset. Example: channel 2, station 5, row 3 and offset 7 give
                        // "C2N5R3O7". This needs rowObj.Parent to be a Station whose Parent is a
                        // Channel; otherwise the casts throw.
                        if (loadedObjParam.Key == "OFFSETNUM")
                        {
                            Station st = (Station)rowObj.Parent;
                            Channel ch = (Channel)st.Parent;
                            // The composite is written into the loaded parameter's CellValue and
                            // then applied to the new row. That changes loadedObjParam inside the
                            // caller's table as well.
                            loadedObjParam.CellValue = ("C" + ch.ChannelNo + "N" + st.StationNo + "R" + rowObj.RowNumber + "O" + loadedObjParam.XmlInnerText);
                            List<Parameter> oldDependentObjParam;
                            specialRowObj.ModifyParameter(spFnRowObjParam, loadedObjParam.CellValue, out  oldDependentObjParam, UpdateType.LOAD);
                        }
                        else
                        {
                            List<Parameter> oldDependentObjParam;
                            specialRowObj.ModifyParameter(spFnRowObjParam, loadedObjParam.XmlInnerText,out oldDependentObjParam, UpdateType.LOAD);
                        }
                    }
                }
            }
            // As with profile rows, Save runs after all loaded values are applied.
            specialRowObj.Save(rowObj, fnNo, false);
            htObjects.Add(specialRowObj.Elementkey, specialRowObj);
            devXmlCtrlr.InsertToXML(rowObj, specialRowObj);
            // addedSpFunctions holds one row per OFFSETNUM CellValue. An earlier entry with the
            // same key is removed first, so the newer row replaces it, because Add would throw on
            // a duplicate key.
            if (addedSpFunctions.ContainsKey(((Parameter)specialRowObj.Parameters["OFFSETNUM"]).CellValue))
            {
                addedSpFunctions.Remove(((Parameter)specialRowObj.Parameters["OFFSETNUM"]).CellValue);
            }
            addedSpFunctions.Add(((Parameter)specialRowObj.Parameters["OFFSETNUM"]).CellValue, specialRowObj);
            // Unlike profile rows, this call does not depend on a LOGICEN value. It runs for every
            // special function loaded while isLogicEngineMasterExists() is false, passing the
            // element three parents above rowObj.
            if (!isLogicEngineMasterExists())
            {
                configCtrlr.AddVariableChilds(rowObj.Parent.Parent.Parent.Elementkey);
            }
        }

        /// <summary>
        /// Rebuilds a mapped row that points at the profile row stored in htObjects under
        /// profileKey. It overlays the loaded parameter values, saves it at rowNo against that
        /// profile row, registers it, writes it to the XML and then recomputes the profile row's
        /// automap flag for this station. The profile row must already be in htObjects, so profiles
        /// have to be loaded before the rows mapped to them.
        /// </summary>
        public void LoadMappedRow(Station stationObj, string profileKey, Hashtable loadedParameters, int rowNo, int mapRowNum)
        {
            Row profileRowObj = (Row)htObjects[profileKey];
            // mapRowNum is passed to objCtrlr when the row is created, apart from rowNo, which is
            // used in Save.
            Row rowObj = objCtrlr.GetNewMappedRow(stationObj, profileRowObj, mapRowNum);
            // list gets each profile row once, however many mapped rows refer to it.
            if (!list.Contains(profileRowObj))
            {
                list.Add(profileRowObj);
            }
            foreach (DictionaryEntry de in rowObj.Parameters)
            {
                if (loadedParameters.ContainsKey(de.Key))
                {
                    Parameter rowObjParam = (Parameter)de.Value;
                    Parameter loadedObjParam = (Parameter)loadedParameters[de.Key];
                    if (rowObjParam.XmlInnerText != loadedObjParam.XmlInnerText)
                    {
                        List<Parameter> oldDependentObjParam;
                        rowObj.ModifyParameter(rowObjParam, loadedObjParam.XmlInnerText ,out  oldDependentObjParam, UpdateType.LOAD);
                    }
                }
            }

            // This Save overload also takes the profile row, unlike the one used for profile rows.
            rowObj.Save(stationObj, profileRowObj, rowNo, false);
            htObjects.Add(rowObj.Elementkey, rowObj);
            devXmlCtrlr.InsertToXML(stationObj, rowObj);
            // The check runs after Save and uses the row's own MapFrom and Parent, not the
            // arguments it was loaded with.
            isAutomapEnabled(rowObj, rowObj.MapFrom, (Station)rowObj.Parent);
        }

        /// <summary>
        /// Sets mapFrom.isAutomapEnabled for this station's number. The flag is true when the
        /// offsets still unused on the profile row form one unbroken run, and false when there is a
        /// gap. It changes nothing when the mapped row has no OFFSET parameter. The offsets in use
        /// come from mapFrom.offsetValTable for the station.
        /// </summary>
        public void isAutomapEnabled(Row mappedRow, Row mapFrom, Station station)
        {
            int offsetCount;
            // The number of offsets to check is the source row's NPOINTS value, or 1 when it has
            // no NPOINTS. Convert.ToInt32 throws if that text is not a number.
            if (mapFrom.Parameters.Contains("NPOINTS"))
            {
                Parameter objParameterMapFrom = (Parameter)mapFrom.Parameters["NPOINTS"];
                offsetCount = Convert.ToInt32(objParameterMapFrom.XmlInnerText);
            }
            else
            {
                offsetCount = 1;
            }
              
            
            if (mappedRow.Parameters.Contains("OFFSET"))
            {
                int automapTemp=1;
                // offsetValTable is indexed by the numeric station number, while isAutomapEnabled
                // below is indexed by StationNo as it stands. The list is sorted in place, so the
                // list held in the table is reordered too.
                List<int> profileOffset = mapFrom.offsetValTable[Convert.ToInt32(station.StationNo)];
                List<int> missingOffsetCount = new List<int>();
                profileOffset.Sort();
                // Collects every offset from 0 up to offsetCount - 1 that is not in use. Example:
                // NPOINTS 8 with offsets {0,1,2,5} in use gives missing {3,4,6,7}.
                for (int i = 0; i < offsetCount; i++)
                {
                    if (!profileOffset.Contains(i))
                    {
                        missingOffsetCount.Add(i); 
                    }
                }
                missingOffsetCount.Sort();
                if (missingOffsetCount.Count != 0)
                {
                    // Walks from the smallest missing offset across as many values as there are
                    // missing offsets, and stops at the first value that is not missing. In the
                    // example, i runs 3 to 6 and 5 is not missing, so the flag becomes false. With
                    // offsets {0,1,2} in use, the missing set {3,4,5,6,7} is unbroken and the flag
                    // stays true.
                    for (int i = missingOffsetCount[0]; i < missingOffsetCount[0] + missingOffsetCount.Count; i++)
                    {
                        if (!missingOffsetCount.Contains(i))
                        {
                            mapFrom.isAutomapEnabled[station.StationNo] = false;
                            automapTemp = 0;
                            break;
                        }
                    }
                }
                // The flag is also set to true when no offset is missing at all, because
                // automapTemp starts at 1.
                if (automapTemp == 1) 
                    mapFrom.isAutomapEnabled[station.StationNo] = true;
            }
        }

        #region Get Form
        /// <summary>
        /// Returns the form that edits the given element.
        /// </summary>
        public Form GetSelectedForm(ElementType elementType, string elementKey)
        {
            // Types with no case below, and Diagnostics, return null, so callers must handle
            // having no form to show.
            Form formToShow = null;
            fclsParameters flsParam = null;
            // The key must be in htObjects; a dictionary lookup throws for a missing key.
            GenericObject genericObject = htObjects[elementKey];
            Hashtable htParams = genericObject.Parameters;

            
            

            switch (elementType)
            {

                // TestServer and Converter elements use the same converter form.
                case ElementType.TestServer:
                     formToShow = converterConfigCtrlr.GetConverterForm(genericObject);
                    break;
                case ElementType.Converter:
                    formToShow = converterConfigCtrlr.GetConverterForm(genericObject);
                    break;
                case ElementType.ProtocolConfiguration:
                    formToShow = fclsProtocolConfig.Instance(elementKey, this);
                    break;
                case ElementType.Settings:
                    formToShow = settConfigCtrlr.GetSettingsForm();
                    break;
                case ElementType.LanSettings:
                    formToShow = settConfigCtrlr.GetLansettingsForm(genericObject,ConverterObj.converterType);
                    break;
                case ElementType.Tunnel:
                    // Several simple sections share the generic parameter grid fclsParameters
                    // built over the element's own Parameters table, each with its own caption.
                    // The third constructor argument is 0 in every such case here.
                    flsParam = new fclsParameters(genericObject.Elementkey, genericObject.Parameters, 0);
                    flsParam.Text = "Tunnel Settings";
                    formToShow = flsParam;
                    break;
                case ElementType.SerialPortS1:
                    flsParam = new fclsParameters(genericObject.Elementkey, genericObject.Parameters, 0);
                    flsParam.Text = "Serial Port S1";
                    formToShow = flsParam;
                    break;
                case ElementType.Registration:
                    flsParam = new fclsParameters(genericObject.Elementkey, genericObject.Parameters, 0);
                    flsParam.Text = "Registration";
                    formToShow = flsParam;
                    break;
                case ElementType.CellularDialUp:
                    flsParam = new fclsParameters(genericObject.Elementkey, genericObject.Parameters, 0);
                    flsParam.Text = "Dial-up";
                    formToShow = flsParam;
                    break;
                case ElementType.SerialPortSettings:
                    formToShow = settConfigCtrlr.GetSerPortSettingsForm(genericObject);
                    break;
                case ElementType.Dialup:
                    formToShow = settConfigCtrlr.GetDialupForm(genericObject);
                    break;
                case ElementType.DialinOption:
                    formToShow = settConfigCtrlr.GetDialInForm(genericObject);
                    break;
                case ElementType.VPNServer:
                    formToShow = settConfigCtrlr.GetVPNServerForm(genericObject);
                    break;
                case ElementType.VPNClient:
                    formToShow = settConfigCtrlr.GetVPNClientForm(genericObject);
                    break;
                case ElementType.SNMP:
                    formToShow = settConfigCtrlr.GetSNMPForm(genericObject);
                    break;
                case ElementType.HMI:
                    formToShow = settConfigCtrlr.GetWebServerForm(genericObject);
                    break;
                case ElementType.RALBETOSettings:
                    formToShow = settConfigCtrlr.GetRALBETOSettingsForm(genericObject);
                    break;
                case ElementType.Diagnostics:
                    formToShow = null;
                    break;
                case ElementType.Channel:
                    // FRTU_IO and MRTU_IO channels show the profile-and-mapping form of the
                    // station that owns the profile row, not a channel form. The profile is found
                    // by scanning every key in htObjects for the profile prefix. If several keys
                    // match, the last one in enumeration order is used.
                    if (genericObject.ProtocolType == ProtocolList.getProtocol("FRTU_IO") || genericObject.ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
                    {
                        string profileKey = "";
                        foreach (KeyValuePair<string, GenericObject> kp in htObjects)
                        {
                            if (kp.Key.Contains("Profile$FRTU") || kp.Key.Contains("Profile$MRTU"))
                            {
                                profileKey = kp.Key;
                            }
                        }

                        genericObject = htObjects[profileKey];
                        Station profileStationObj = (Station)(htObjects[genericObject.Parent.Elementkey]);
                        formToShow = protocolConfigCtrlr.GetProfileAndMappingForm(profileStationObj, true);
                    }
                    else if (genericObject.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
                    {
                        string profileKey = "";
                        foreach (KeyValuePair<string, GenericObject> kp in htObjects)
                        {
                            if (kp.Key.Contains("Profile$LogicEngineMaster"))
                            {
                                profileKey = kp.Key;
                            }
                        }

                        genericObject = htObjects[profileKey];
                        Station profileStationObj = (Station)(htObjects[genericObject.Parent.Elementkey]);
                        formToShow = protocolConfigCtrlr.GetProfileAndMappingForm(profileStationObj, true);
                    }
                    else if (genericObject.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
                    {
                        string profileKey = "";
                        foreach (KeyValuePair<string, GenericObject> kp in htObjects)
                        {
                            if (kp.Key.Contains("Profile$GlobalMaster"))
                            {
                                profileKey = kp.Key;
                            }
                        }

                        genericObject = htObjects[profileKey];
                        Station profileStationObj = (Station)(htObjects[genericObject.Parent.Elementkey]);
                        formToShow = protocolConfigCtrlr.GetProfileAndMappingForm(profileStationObj, true);
                    }
                    else if (genericObject.ProtocolType == ProtocolList.getProtocol("DLMS_API"))
                    {
                        formToShow = protocolConfigCtrlr.GetMeterChannelForm(genericObject);
                    }
                    else
                    {
                        formToShow = protocolConfigCtrlr.GetChannelForm(genericObject);
                    }
                    break;
                case ElementType.RChannel:
                    formToShow = protocolConfigCtrlr.GetRChannelForm(genericObject);
                    break;
                case ElementType.TChannel:
                    formToShow = protocolConfigCtrlr.GetTChannelForm(genericObject);
                    break;
                // All six station-like element types share one station form.
                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                case ElementType.Input:
                case ElementType.Output:
                case ElementType.Server:
                case ElementType.Client:
                    formToShow = protocolConfigCtrlr.GetStationForm(genericObject);
                    break;
                // Profile and Mapping both open the profile-and-mapping form of the parent
                // station. The second argument is true for Profile and false for Mapping.
                case ElementType.Profile:
                    Station profileKeyObj = (Station)(htObjects[genericObject.Parent.Elementkey]);
                    formToShow = protocolConfigCtrlr.GetProfileAndMappingForm(profileKeyObj, true);
                    break;
                case ElementType.Mapping:
                    Station mappingKeyObj = (Station)(htObjects[genericObject.Parent.Elementkey]);
                    formToShow = protocolConfigCtrlr.GetProfileAndMappingForm(mappingKeyObj, false);
                    break;
                case ElementType.Network:
                    formToShow = settConfigCtrlr.GetNetworkForm(genericObject);
                    
                    break;
                case ElementType.NATTable:
                    // The NAT rule form is built from the table's parent element and the current
                    // converter type, not from the table itself.
                    formToShow = settConfigCtrlr.GetNATRuleForm(genericObject.Parent,ConverterObj.converterType);
                    break;
                case ElementType.Globals:
                    formToShow = settConfigCtrlr.GetGlobalsForm(genericObject);
                    break;
                case ElementType.RFInterface:
                    formToShow = settConfigCtrlr.GetRFInterfaceForm(genericObject);
                    break;
                case ElementType.RFSettings:
                    flsParam = new fclsParameters(genericObject.Elementkey, genericObject.Parameters, 0);
                    flsParam.Text = "RF Settings";
                    formToShow = flsParam;
                    break;
                case ElementType.SerialPort:
                    flsParam = new fclsParameters(genericObject.Elementkey, genericObject.Parameters, 0);
                    flsParam.Text = "Serial Ports";
                    formToShow = flsParam;
                    break;
                case ElementType.APPSettings:
                    // Application settings, protocol configuration and port forwarding come from
                    // static Instance methods, while the data profile form is created new on each
                    // call.
                    formToShow = fclsApplicationSettings.Instance(elementKey);
                    break;
                case ElementType.DataProfile:
                    formToShow = new fclsDataProfile(genericObject);
                    break;
                case ElementType.PORTFORWARDTABLE:
                    formToShow = tabPortForwarding.Instance(devID, genericObject, this);
                    break;
                case ElementType.Logging:
                    flsParam = new fclsParameters(genericObject.Elementkey, genericObject.Parameters, 0);
                    flsParam.Text = "Logging";
                    formToShow = flsParam;
                    break;
                case ElementType.TimeSync:
                    flsParam = new fclsParameters(genericObject.Elementkey, genericObject.Parameters, 0);
                    flsParam.Text = "Time Synchronization";
                    formToShow = flsParam;
                    break;
            }

            return formToShow;
        }
        #endregion

        #region Can Delete
        /// <summary>
        /// Returns every logic-interface row in the device whose logic expression refers to the
        /// element stored under elementKey. The list is empty when none do. Only
        /// LogicInterfaceMasterStation stations and their LogicInterfaceMasterRow children are
        /// examined; all other stations and children are skipped.
        /// </summary>
        public List<Row> GetLogicRowsContains(string elementKey)
        {
            List<Row> listLogicRows = new List<Row>();
            GenericObject genericObject = htObjects[elementKey];
            List<Station> allDevStations = GetAllStations();
            foreach (Station stationObj in allDevStations)
            {
                if (!(stationObj is LogicInterfaceMasterStation))
                {
                    continue;
                }
                foreach (GenericObject GenObject in stationObj.ChildList)
                {
                    if (!(GenObject is LogicInterfaceMasterRow))
                    {
                        continue;
                    }
                    LogicInterfaceMasterRow logicRowObj = (LogicInterfaceMasterRow)GenObject;
                    if (logicRowObj.LogixExpContains(genericObject))
                    {
                        listLogicRows.Add(logicRowObj);
                    }
                }
            }
            return listLogicRows;
        }


        /// <summary>
        /// Asks the user to confirm deleting the element under elementKey when diagnostic points or
        /// logic expressions depend on it. Returns false as soon as the user answers No. It also
        /// returns false when the HMI builder launched for this device is running for the element
        /// types that need it. Otherwise it returns true.
        /// </summary>
        public bool CanDelete(string elementKey)
        {
            bool deleteChannelAndNodes = true;
            GenericObject genericObject = htObjects[elementKey];
            // The diagnostic checks run only when the converter has a channel named "Diagnostics".
            // Its first child is taken as the global master station that holds the diagnostic
            // variables.
            Channel diagPointChannel = converterObj.GetChannel("Diagnostics");
            if (diagPointChannel != null)
            {
                GlobalMasterStation globalStationObj = (GlobalMasterStation)diagPointChannel.ChildList[0];
                // For a channel, one warning covers variables that depend on the channel itself. A
                // further warning appears for each master or slave station child that has its own
                // dependent variables, so the user may be asked several times.
                if (genericObject.ElementType == ElementType.Channel)
                {
                    if (globalStationObj != null && (globalStationObj.getChannelDependentVariable(genericObject.displayName)).Count > 0)
                    {
                        if (MessageBox.Show(Resource.deletingselectedchannelwilldeletecorrespondingdiagnosticpointsindiagnostics + " " + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        {
                            return false;
                        }
                    }
                    foreach (GenericObject genericObjectRow in genericObject.ChildList)
                    {
                        if (genericObjectRow.ElementType == ElementType.MasterStation || genericObjectRow.ElementType == ElementType.SlaveStation)
                        {

                            if (globalStationObj != null && (globalStationObj.getNodeDependentVariable(genericObjectRow.displayName)).Count > 0)
                            {
                                if (MessageBox.Show(Resource.deletingselectedchannelwilldeletecorrespondingdiagnosticpointsindiagnostics + " " + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                // A master or slave station deleted on its own gets the node-specific warning.
                if (genericObject.ElementType == ElementType.MasterStation || genericObject.ElementType == ElementType.SlaveStation)
                {
                    if (globalStationObj != null && (globalStationObj.getNodeDependentVariable(genericObject.displayName)).Count > 0)
                    {
                        if (MessageBox.Show(Resource.deletingselectednodewilldeletecorrespondingdiagnosticpointsindiagnostics + " " + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                        {
                            return false;
                        }
                    }
                }
            }
            // Logic-expression checks apply to channels, master and slave stations, profiles, and
            // profile rows of protocols other than FRTU_IO and MRTU_IO.
            if (genericObject.ElementType == ElementType.Channel || genericObject.ElementType == ElementType.MasterStation || genericObject.ElementType == ElementType.SlaveStation || genericObject.ElementType == ElementType.Profile || (genericObject.ElementType == ElementType.ProfileRow && (genericObject.ProtocolType != ProtocolList.getProtocol("FRTU_IO") && genericObject.ProtocolType != ProtocolList.getProtocol("MRTU_IO"))))
            {
                List<Station> allDevStations = GetAllStations();
                foreach (Station stationObj in allDevStations)
                {
                    // The scan skips the element itself and stations that would be removed along
                    // with it. For a channel, that means the stations under that channel; for a
                    // profile, its parent station.
                    if (!(stationObj is LogicInterfaceMasterStation) || genericObject == stationObj || (genericObject.ElementType == ElementType.Channel && genericObject == stationObj.Parent) || (genericObject.ElementType == ElementType.Profile && genericObject.Parent == stationObj))
                    {
                        continue;
                    }
                    foreach (GenericObject GenObject in stationObj.ChildList)
                    {
                        if (!(GenObject is LogicInterfaceMasterRow) || GenObject ==  genericObject)
                        {
                            continue;
                        }
                        LogicInterfaceMasterRow logicRowObj = (LogicInterfaceMasterRow)GenObject;
                        string displayName = string.Empty;
                        // A profile is named in the message by its parent's display name followed
                        // by its own name, since the profile name alone may not identify it.
                        if (genericObject.ElementType == ElementType.Profile)
                        {
                            displayName = genericObject.Parent.displayName + " " + genericObject.Name;
                        }
                        else
                        {
                            displayName = genericObject.displayName;
                        }
                        // The first referencing row in a station raises the prompt. Yes ends the
                        // scan of that station only, so a later station that also references the
                        // element prompts again. No cancels the whole delete.
                        if (logicRowObj.LogixExpContains(genericObject))
                        {
                            deleteChannelAndNodes = false;
                            if (MessageBox.Show("'" + (displayName) + "' " + Resource.isconfiguredinthelogicexpressionof + " '" + stationObj.displayName + " - " + logicRowObj.Name + "'. " + Resource.deletingtheselectednodeorchannelwilldeletethecorrespondinglogicexpression + Resource.doyouwanttocontinue, Resource.configuredinthelogicexpression, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            {
                                deleteChannelAndNodes = true; break;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                // Once past the prompts, deleting these element types also needs the HMI builder
                // for this device to be closed.
                if (deleteChannelAndNodes)
                {
                    if (configCtrlr.isHMIAppRunning(devID))
                    {
                        MessageBox.Show(Resource.closethesynchmibuilderapplicationlaunchedfromtheselecteddevice, "SYNCHMI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }
            // Deleting a converter of one of the listed models, or an FRTU_IO or MRTU_IO profile
            // row, also requires the HMI builder to be closed. These checks come without any
            // logic-expression prompt.
            if ((genericObject.ElementType == ElementType.Converter && (((Converter)genericObject).converterType == ConverterList.SYNC2111M2 || ((Converter)genericObject).converterType == ConverterList.SYNC2111M3 || ((Converter)genericObject).converterType == ConverterList.SYNC2101M1 || ((Converter)genericObject).converterType == ConverterList.SYNC2101M2 || ((Converter)genericObject).converterType == ConverterList.SYNC2101M6 || ((Converter)genericObject).converterType == ConverterList.SYNC2101M7 || ((Converter)genericObject).converterType == ConverterList.SYNC1911)) || (genericObject.ElementType == ElementType.ProfileRow && (genericObject.ProtocolType == ProtocolList.getProtocol("FRTU_IO") || genericObject.ProtocolType == ProtocolList.getProtocol("MRTU_IO"))))
            {
                if (configCtrlr.isHMIAppRunning(devID))
                {
                    MessageBox.Show(Resource.closethesynchmibuilderapplicationlaunchedfromtheselecteddevice, "SYNCHMI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false, after telling the user, when the HMI builder for this device is running
        /// and the element is a channel, station, profile, profile row or a converter of the listed
        /// models. It never asks for confirmation, and it treats profile rows the same for every
        /// protocol. isDelete is not read.
        /// </summary>
        public bool CanDeleteRow(string elementKey, bool isDelete)
        {
            GenericObject genericObject = htObjects[elementKey];
            if (genericObject.ElementType == ElementType.Channel || genericObject.ElementType == ElementType.MasterStation || genericObject.ElementType == ElementType.SlaveStation || genericObject.ElementType == ElementType.Profile || genericObject.ElementType == ElementType.ProfileRow)
            {
                if (configCtrlr.isHMIAppRunning(devID))
                {
                    MessageBox.Show(Resource.closethesynchmibuilderapplicationlaunchedfromtheselecteddevice, "SYNCHMI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            if ((genericObject.ElementType == ElementType.Converter && (((Converter)genericObject).converterType == ConverterList.SYNC2111M2 || ((Converter)genericObject).converterType == ConverterList.SYNC2111M3 || ((Converter)genericObject).converterType == ConverterList.SYNC2101M1 || ((Converter)genericObject).converterType == ConverterList.SYNC2101M2 || ((Converter)genericObject).converterType == ConverterList.SYNC2101M6 || ((Converter)genericObject).converterType == ConverterList.SYNC2101M7 || ((Converter)genericObject).converterType == ConverterList.SYNC1911)) )
            {
                if (configCtrlr.isHMIAppRunning(devID))
                {
                    MessageBox.Show(Resource.closethesynchmibuilderapplicationlaunchedfromtheselecteddevice, "SYNCHMI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
