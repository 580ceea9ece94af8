/*
 * Handles parameter edits and interface set-up for one device's object tree, keeping three stores
 * in step: the key-to-object map htObjects, the parent's ChildList, and the XML kept by
 * devXmlCtrlr. ModifyParameter is the main path. It can refuse a rename, runs encryption set-up or
 * teardown through the certificate dialog and the certificate object, warns about existing
 * mappings, and lets the object apply the change. It then applies channel-type follow-ups, copies
 * a shared flag to sibling channels and writes every changed parameter to XML. CreateHSBInterfaces
 * rebuilds the HSB interfaces and bonds for the current converter type. The remaining members are
 * thin lookups on htObjects or converterObj and row checks used by the configuration forms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.UserInterface.Configuration;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.GlobalData;
using System.Data.SQLite;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects.TLSObjects;
using Protocols = EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        /// <summary>
        /// Returns false with an empty changedParamList when a rename is refused. Otherwise the
        /// object changes its own value first, then channel-type rules run, then the parameter and
        /// every entry of changedParamList are written to XML, in that order.
        /// </summary>
        public bool ModifyParameter(string elementKey, Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType updateType)
        {
            bool rtVal = true;
            GenericObject genObj = htObjects[elementKey];
            // A converter or test server cannot be renamed while the device is configured in a
            // VPN. The out list must still be assigned before this early return.
            if ((genObj.ElementType == ElementType.Converter || genObj.ElementType == ElementType.TestServer) && param.Key == "Name")
            {
                if (configCtrlr.IsConfiguredInVpn(devID))
                {
                    changedParamList = new List<Parameter>();
                    MessageBox.Show(Resource.thedevice + "'" + genObj.Name + "' " + Resource.isconfiguredinthevpn, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rtVal = false;
                    return rtVal;
                }
            }

            // Both default to "0" and are passed to the certificate dialog, so for a channel the
            // station number stays "0".
            string stationNo = "0";
            string channelNo = "0";
            // A value of "1" enables encryption and opens the certificate set-up. Any other value
            // disables it and resets certificates.
            if (param.Key == "ENENCPT")
            {
                if (newXmlValue == "1")
                {
                    if (genObj.ElementType == ElementType.Channel)
                    { 
                        channelNo = ((Protocols.Channel)genObj).ChannelNo.ToString();
                        // chnList holds channel numbers whose certificate dialog has already been
                        // handled, so enabling the same channel again does not reopen it. The
                        // password is cleared and written to XML before the dialog opens.
                        if (!chnList.Contains(((Protocols.Channel)genObj).ChannelNo.ToString()))
                        {
                            Parameter encType = (Parameter)genObj.Parameters["CIPHERSUITE"];
                            Parameter psk = (Parameter)genObj.Parameters["PASSWORD"];
                            psk.XmlInnerText = string.Empty;
                            devXmlCtrlr.ModifyParameter(genObj, psk);
                            bool winState = false;
                            // If a certificate form is already open, it is restored and the user
                            // is warned. No new dialog opens and the number is not recorded, so a
                            // later attempt tries again.
                            foreach (Form f1 in Application.OpenForms)
                            {
                                if (f1 is fclsCertificates)
                                {
                                    f1.WindowState = FormWindowState.Normal;
                                    MessageBox.Show(Resource.pleaseclosethepreviouswindow, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    winState = true;
                                }
                            }
                            if (!winState)
                            {
                                fclsCertificates enCrprtn = new fclsCertificates(genObj.Parameters, genObj.ProtocolName, stationNo, channelNo, genObj, this);
                                if (enCrprtn.ShowDialog() == DialogResult.OK)
                                { }
                                // The channel number is recorded whatever the dialog returns, so a
                                // cancelled dialog still counts as handled.
                                chnList.Add(channelNo);
                            }
                        }
                    }
                    else if (genObj.ElementType == ElementType.MasterStation || genObj.ElementType == ElementType.SlaveStation)
                    {
                        // A station's parent is cast to a channel to get the channel number the
                        // dialog needs alongside the station number.
                        channelNo = ((Protocols.Channel)genObj.Parent).ChannelNo.ToString();
                        stationNo = ((Protocols.Station)genObj).StationNo.ToString();
                        // stnList is keyed on the station number alone, without its channel.
                        if (!stnList.Contains(((Protocols.Station)genObj).StationNo.ToString()))
                        {
                            Parameter encType = (Parameter)genObj.Parameters["CIPHERSUITE"];
                            Parameter psk = (Parameter)genObj.Parameters["PASSWORD"];
                            psk.XmlInnerText = string.Empty;
                            devXmlCtrlr.ModifyParameter(genObj, psk);
                            bool winState = false;
                            foreach (Form f1 in Application.OpenForms)
                            {
                                if (f1 is fclsCertificates)
                                {
                                    f1.WindowState = FormWindowState.Normal;
                                    MessageBox.Show(Resource.pleaseclosethepreviouswindow, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    winState = true;
                                }
                            }
                            if (!winState)
                            {
                                fclsCertificates enCrprtn = new fclsCertificates(genObj.Parameters, genObj.ProtocolName, stationNo, channelNo, genObj, this);
                                if (enCrprtn.ShowDialog() == DialogResult.OK)
                                { }
                                stnList.Add(stationNo);
                            }
                        }
                    }
                }
                else
                {
                    if (genObj.ElementType == ElementType.Channel)
                    {
                        // Disabling removes the number from the tracking list, so a later enable
                        // reopens the dialog. The certificate key is "channel.0", for example
                        // channel 3 gives "3.0".
                        if (chnList.Contains(((Protocols.Channel)genObj).ChannelNo.ToString()))
                        chnList.Remove(((Protocols.Channel)genObj).ChannelNo.ToString());
                        string ch = ((Protocols.Channel)genObj).ChannelNo.ToString() + ".0";
                        certificate.Reset(ch, devID);
                        // When getEncryptionChannels returns false for this element, the
                        // device-wide certificate state is also reset through the overload that
                        // takes only devID.
                        if (!configCtrlr.getEncryptionChannels(genObj.Elementkey))
                        {
                            certificate.Reset(devID);
                        }
                    }
                    else if (genObj.ElementType == ElementType.MasterStation || genObj.ElementType == ElementType.SlaveStation)
                    {
                        if (stnList.Contains(((Station)genObj).StationNo.ToString()))
                        stnList.Remove(((Station)genObj).StationNo.ToString());
                        // The station key is "channel.station", for example station 5 under
                        // channel 3 gives "3.5".
                        string chstn = ((Protocols.Channel)genObj.Parent).ChannelNo.ToString() + "." + ((Station)genObj).StationNo.ToString();
                        certificate.Reset(chstn, devID);
                        if (!configCtrlr.getEncryptionChannels(genObj.Elementkey))
                        {
                            certificate.Reset(devID);
                        }
                    }
                    // On any disable, whatever the element type, the cipher suite goes back to "0"
                    // with display text "Default Encryption" and is written to XML.
                    Parameter encMode = (Parameter)genObj.Parameters["CIPHERSUITE"];
                    encMode.XmlInnerText = "0";
                    encMode.CellValue = "Default Encryption";
                    devXmlCtrlr.ModifyParameter(genObj, encMode);
                }
            }

            // For an IEC_101_Slave object, each child that already has a Mapping grandchild
            // triggers one warning. The break stops scanning that child's children only. This is a
            // warning only: the change still goes ahead.
            if (param.Key == "ENDESA" && genObj.ProtocolType == ProtocolList.getProtocol("IEC_101_Slave"))
            {
                if (genObj.ChildList.Count != 0)
                {
                    foreach (GenericObject gn in genObj.ChildList)
                    {
                        if (gn.ChildList.Count != 0)
                        {
                            foreach (GenericObject go in gn.ChildList)
                            {
                                if (go.ElementType == ElementType.Mapping)
                                {
                                    MessageBox.Show(Resource.mappingalreadyexistsunder + " " + gn.Name + "! " + Resource.pleasemodifytheconfigurationaccordingly, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // The assignment inside the condition stores the object's own result. When it is
            // false, no XML is written and the rename follow-ups are skipped.
            if (rtVal = genObj.ModifyParameter(param, newXmlValue, out changedParamList, updateType))
            {
                if (genObj.ElementType == ElementType.Channel || genObj.ElementType == ElementType.TChannel || genObj.ElementType == ElementType.RChannel)
                {
                    Converter convObj = (Converter)genObj.GetParent(ElementType.Converter);
                    Protocols.Channel chnObj = (Protocols.Channel)genObj.GetParent(ElementType.Channel);
                    // For the first three converter types the rule holds only when the protocol is
                    // not PROCOME_Master. For the last four types it holds for any protocol.
                    // Matching channel objects then run modifyChannelType, which can add to
                    // changedParamList through ref and can set rtVal to false.
                    if ((convObj.converterType == ConverterList.SYNC3000S12R6 && !(genObj.ProtocolType == ProtocolList.getProtocol("PROCOME_Master")))
                        || (convObj.converterType == ConverterList.SYNC3000S12R4F1) && !(genObj.ProtocolType == ProtocolList.getProtocol("PROCOME_Master")) 
                        || (convObj.converterType == ConverterList.SYNC3000S12R2F2) && !(genObj.ProtocolType == ProtocolList.getProtocol("PROCOME_Master")) 
                        || (convObj.converterType == ConverterList.SYNC3000S12R4 || convObj.converterType == ConverterList.SYNC3000S12R2 || convObj.converterType == ConverterList.SYNC3000S12R6PDC || convObj.converterType == ConverterList.SYNC3000S12R6M2MGateway))
                    {
                        if (genObj.ElementType == ElementType.Channel)
                        {
                            rtVal = ((Protocols.Channel)genObj).modifyChannelType(param, newXmlValue, ref changedParamList, updateType);
                        }
                        if (genObj.ElementType == ElementType.TChannel)
                        {
                            rtVal = ((TChannel)genObj).modifyChannelType(param, newXmlValue, ref changedParamList, updateType);
                        }
                        if (genObj.ElementType == ElementType.RChannel)
                        {
                            rtVal = ((RChannel)genObj).modifyChannelType(param, newXmlValue, ref changedParamList, updateType);
                        }
                    }
                }

                // Setting REUPLDONMOD on a channel copies the new value to every other
                // FileTransfer_Master channel under the same parent that has this parameter. Each
                // copy gets both its XML value and its display value, and is written to XML, so
                // the flag stays the same across those channels.
                if (param.Key == "REUPLDONMOD")
                {
                    if (genObj.ElementType == ElementType.Channel)
                    {
                        foreach (GenericObject cltChnl in genObj.Parent.ChildList)
                        {
                            if (cltChnl.ElementType == ElementType.Channel && cltChnl.ProtocolType == ProtocolList.getProtocol("FileTransfer_Master"))
                            {
                                if (cltChnl != genObj)
                                {
                                    if (cltChnl.Parameters.ContainsKey(param.Key))
                                    {
                                        ((Parameter)cltChnl.Parameters[param.Key]).XmlInnerText = newXmlValue;
                                        ((Parameter)cltChnl.Parameters[param.Key]).CellValue = ((Parameter)cltChnl.Parameters[param.Key]).GetDisplayValue(newXmlValue);
                                        devXmlCtrlr.ModifyParameter(cltChnl, (Parameter)cltChnl.Parameters[param.Key]);
                                    }
                                }
                            }
                        }
                    }
                }

                // The edited parameter is written first, then each parameter that changed as a
                // result. The returned value is the result of the last write.
                if (rtVal)
                {
                    rtVal = devXmlCtrlr.ModifyParameter(genObj, param);

                    foreach (Parameter p in changedParamList)
                    {
                        rtVal = devXmlCtrlr.ModifyParameter(genObj, p);
                    }
                }
            }
            if (rtVal)
            {
                // After a successful rename, the tree label is updated and the new name is pushed
                // into sysName of every SNMP object found under Settings children.
                if ((genObj.ElementType == ElementType.Converter || genObj.ElementType == ElementType.TestServer) && param.Key == "Name")
                {
                    configurator.UpdateTreeItem(genObj.Elementkey, genObj.Name);

                    Converter cnv = (Converter)genObj;
                    #region SNMP
                    foreach (GenericObject go in cnv.ChildList)
                    {
                        if ((go.ElementType == ElementType.Settings))
                        {
                            foreach (GenericObject gcn in go.ChildList)
                            {
                                if (gcn.ElementType == ElementType.SNMP)
                                {
                                    // changedParamList is replaced here, so after a rename the
                                    // caller receives the list from the last SNMP update instead
                                    // of the list from the rename.
                                    changedParamList = new List<Parameter>();
                                    Parameter p = (Parameter)gcn.Parameters["sysName"];
                                    gcn.ModifyParameter(p, genObj.Name, out changedParamList, UpdateType.MODIFY);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            return rtVal;
        }

        /// <summary>
        /// Writes a parameter already changed in memory straight to XML, without the object-level
        /// checks ModifyParameter runs.
        /// </summary>
        public void UpdateXMLValue(GenericObject genObj, Parameter param)
        {
            devXmlCtrlr.ModifyParameter(genObj, param);
        }

        /// <summary>
        /// After the object updates its dependent parameters, each changed dependency whose old
        /// value exceeds the maxRange of its first display entry is reported and written to XML.
        /// For example, with maxRange 100 an old value of "150" is reported and written, while "80"
        /// is not written here.
        /// </summary>
        public bool ModifyInterdependencyParameters(string elementKey, Parameter param, out List<ParamDependency> changedParamList, UpdateType updateType)
        {
            bool rtVal = true;
            GenericObject genObj = htObjects[elementKey];
            if (rtVal = genObj.ModifyInterDependentParameters(genObj, param, out changedParamList, updateType))
            {
                foreach (ParamDependency p in changedParamList)
                {

                    if (p.IsValueChanged)
                    {
                        if (Convert.ToDouble(p.oldValue) > ((TextBoxRange)p.param.DisplayList[0]).maxRange)
                        {
                            MessageBox.Show(Resource.thevalueof + " " + p.param.HeaderText + " " + Resource.in1 + " " + p.genObj.Name + " " + Resource.isoutofitsrange + " " + Resource.sothevaluewillresettoitsdefaultvalue, Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            rtVal = devXmlCtrlr.ModifyParameter(p.genObj, p.param);
                        }
                    }

                }
            }
            return rtVal;
        }

        public bool IsChildExists(string elementKey, ElementType elementType)
        {
            GenericObject genObj = htObjects[elementKey];
            return genObj.IsChildExists(elementType);
        }

        /// <summary>
        /// The parent is looked up again through its own key, so it must be registered in htObjects
        /// as well as linked as Parent.
        /// </summary>
        public string GetParentName(string elementKey)
        {
            string prntKey = htObjects[elementKey].Parent.Elementkey;
            return htObjects[prntKey].Name;
        }

        public List<Station> GetAllStations()
        {
            return converterObj.GetAllStations();
        }

        /// <summary>
        /// Returns null when no converter is loaded. The other converter-delegating members here do
        /// not check for that.
        /// </summary>
        internal List<string> GetAllChannelNames()
        {
            if (converterObj != null)
                return converterObj.GetAllChannelNames();
            else
                return null;
        }

        internal List<Channel> GetAllChannels()
        {
            return converterObj.GetAllChannels();
        }

        /// <summary>
        /// Returns null for an unknown key, unlike the other lookups here, which index htObjects
        /// directly.
        /// </summary>
        public GenericObject GetObject(string elementKey)
        {
            if (htObjects.ContainsKey(elementKey))
                return htObjects[elementKey];
            else
                return null;
        }

        public Station GetStation(uint stationNo)
        {
            return converterObj.GetStation(stationNo);
        }

        /// <summary>
        /// Rebuilds the HSB interfaces under genObj for the current converter. Existing
        /// HSBMasterInterface children are first removed from all three stores.
        /// </summary>
        public void CreateHSBInterfaces(GenericObject genObj)
        {
            // The loop runs backwards so that removing a child does not shift the indices still to
            // be visited.
            for (int i = genObj.ChildList.Count - 1; i >= 0; i--)
            {
                GenericObject childObj = genObj.ChildList[i];
                if (childObj is HSBMasterInterface)
                {
                    htObjects.Remove(childObj.Elementkey);
                    devXmlCtrlr.Remove(childObj);
                    genObj.ChildList.Remove(childObj);
                }
            }
            // converterObj is refreshed from configCtrlr first, because the interface list and the
            // bonds below depend on its converter type.
            converterObj = configCtrlr.GetConverterObj(devID);

            if (converterObj != null)
            {
                // Interface names come from the converter type and its Eport parameter.
                string[] ary = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), (Parameter)converterObj.Parameters["Eport"]);
                string key;

                for (int j = 0; j < ary.Length; j++)
                {
                    string name = ary[j];
                    
                    int portNo;
                    GenericObject hsrObj;
                    // A single-space name stands for "lan0" on port 0.
                    if (name == " ")
                    {
                        portNo = 0;
                        hsrObj = objCtrlr.CreateHSBInterface(genObj, "lan0", portNo);
                    }
                    else
                    {
                        // The port number is the last character of the name, for example a name
                        // ending in "4" gives port 4. A non-digit last character makes
                        // Convert.ToInt16 throw FormatException.
                        portNo = Convert.ToInt16(name.Substring((name.Length - 1)));
                        if (converterObj.converterType == ConverterList.SYNC3000S12R6 || converterObj.converterType == ConverterList.SYNC3000S12R4F1 || converterObj.converterType == ConverterList.SYNC3000S12R2F2 || converterObj.converterType == ConverterList.SYNC3000S12R4 || converterObj.converterType == ConverterList.SYNC3000S12R6PDC || converterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway)
                        {
                            // For these six types only ports 0 to 5 are created. The first name
                            // with port 6 or more ends the loop, and any names after it are
                            // skipped.
                            if (portNo < 6)
                                hsrObj = objCtrlr.CreateHSBInterface(genObj, name, portNo);
                            else
                            {
                                break;
                            }
                        }
                        else if (converterObj.converterType == ConverterList.SYNC3000S12R2 || converterObj.converterType == ConverterList.SYNC261)
                        {
                            // For these two types only ports 0 and 1 are created, and port 2 or
                            // more ends the loop.
                            if (portNo < 2)
                                hsrObj = objCtrlr.CreateHSBInterface(genObj, name, portNo);
                            else
                            {
                                break;
                            }
                        }
                        else
                            hsrObj = objCtrlr.CreateHSBInterface(genObj, name, portNo);
                    }
                    // Each new interface is registered under its key and inserted into XML under
                    // genObj, keeping the map and the XML in step.
                    key = hsrObj.Elementkey;
                    htObjects.Add(key, hsrObj);
                    devXmlCtrlr.InsertToXML(genObj, hsrObj);
                }

                // Bond interfaces follow the physical ports. These three types get bond0 and bond1
                // as 6 and 7. Each bond is linked to the converter's interfaces through
                // addReduntantInterface before it is registered.
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R6 || ConverterObj.converterType == ConverterList.SYNC3000S12R6PDC || ConverterObj.converterType == ConverterList.SYNC3000S12R6M2MGateway)
                {
                    GenericObject bnd = null;
                    for (int i = 0; i < 2; i++)
                    {
                        bnd = objCtrlr.CreateHSBRedundantInterface(genObj, "bond" + i, i + 6);
                        ((HSBRedundantInterface)bnd).addReduntantInterface(converterObj);
                        key = bnd.Elementkey;
                        htObjects.Add(key, bnd);
                        devXmlCtrlr.InsertToXML(genObj, bnd);
                    }
                }
                // This type gets bond0 and bond1 as 4 and 5.
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R4)
                {
                    GenericObject bnd = null;
                    for (int i = 0; i < 2; i++)
                    {
                        bnd = objCtrlr.CreateHSBRedundantInterface(genObj, "bond" + i, i + 4);
                        ((HSBRedundantInterface)bnd).addReduntantInterface(converterObj);
                        key = bnd.Elementkey;
                        htObjects.Add(key, bnd);
                        devXmlCtrlr.InsertToXML(genObj, bnd);
                    }
                }
                // These two types get only bond0, as 2.
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R2 || ConverterObj.converterType == ConverterList.SYNC261)
                {
                    GenericObject bnd = null;
                    for (int i = 0; i < 1; i++)
                    {
                        bnd = objCtrlr.CreateHSBRedundantInterface(genObj, "bond" + i, i + 2);
                        ((HSBRedundantInterface)bnd).addReduntantInterface(converterObj);
                        key = bnd.Elementkey;
                        htObjects.Add(key, bnd);
                        devXmlCtrlr.InsertToXML(genObj, bnd);
                    }
                }
                // This type gets only bond0, as 6.
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R2F2)
                {
                    GenericObject bnd = null;
                    for (int i = 0; i < 1; i++)
                    {
                        bnd = objCtrlr.CreateHSBRedundantInterface(genObj, "bond" + i, i + 6);
                        ((HSBRedundantInterface)bnd).addReduntantInterface(converterObj);
                        key = bnd.Elementkey;
                        htObjects.Add(key, bnd);
                        devXmlCtrlr.InsertToXML(genObj, bnd);
                    }
                }
                // This type gets only bond0, as 4.
                if (ConverterObj.converterType == ConverterList.SYNC3000S12R4F1)
                {
                    GenericObject bnd = null;
                    for (int i = 0; i < 1; i++)
                    {
                        bnd = objCtrlr.CreateHSBRedundantInterface(genObj, "bond" + i, i + 4);
                        ((HSBRedundantInterface)bnd).addReduntantInterface(converterObj);
                        key = bnd.Elementkey;
                        htObjects.Add(key, bnd);
                        devXmlCtrlr.InsertToXML(genObj, bnd);
                    }
                }
            }
        }

        /// <summary>
        /// The object is only created here. Adding it to htObjects and XML is left to the caller,
        /// as with the bond, HSR and PRP creators below.
        /// </summary>
        public GenericObject CreateLanInterface(GenericObject genObj, string interfaceName)
        {
            return objCtrlr.CreateLanInterface(genObj, interfaceName);
        }

        public GenericObject CreatebondInterface(GenericObject genObj, string interfaceName)
        {
            GenericObject bondInterface = objCtrlr.CreateBondInterface(genObj, interfaceName);
            return bondInterface;
        }

        public GenericObject createHSRInterface(GenericObject genObj, string interfaceName)
        {
            GenericObject hsrInterface = objCtrlr.CreateHSRInterface(genObj, interfaceName);
            return hsrInterface;
        }

        public GenericObject createPRPInterface(GenericObject genObj, string interfaceName)
        {
            GenericObject prpInterface = objCtrlr.CreatePRPInterface(genObj, interfaceName);
            return prpInterface;
        }

        /// <summary>
        /// The next free station number comes from the loaded converter.
        /// </summary>
        public uint GetNextStationNumber()
        {
            return converterObj.GetNextStationNo();
        }

        public int GetNextChannelNumber()
        {
            return converterObj.GetNextChannelNo();
        }

        /// <summary>
        /// Builds a normal profile row for the station. The dependent variant below differs only in
        /// passing true as the last argument.
        /// </summary>
        public Row CreateNewProfileRow(string stationKey, bool isDiagPoint)
        {
            Station stnObj = (Station)htObjects[stationKey];
            return objCtrlr.GetNewProfileRow(stnObj, isDiagPoint, RowType.NORMAL,false);
        }

        public Row CreateDependentProfileRow(string stationKey, bool isDiagPoint)
        {
            Station stnObj = (Station)htObjects[stationKey];
            return objCtrlr.GetNewProfileRow(stnObj, isDiagPoint, RowType.NORMAL, true);
        }

        /// <summary>
        /// Builds a mapped row for the station from the source row, with 0 as the last argument.
        /// </summary>
        public Row CreateNewMappedRow(string rowKey, string stationKey)
        {
            Row row = (Row)htObjects[rowKey];
            Station stnObj = (Station)htObjects[stationKey];
            return objCtrlr.GetNewMappedRow(stnObj, row, 0);
        }

        public bool IsRowOverlapped(string stationKey, Row row, out Row overlapWith)
        {
            Station stnObj = (Station)htObjects[stationKey];
            return stnObj.IsRowOverlapped(row, out overlapWith);
        }

        /// <summary>
        /// Both the station and the row must be registered in htObjects under the given keys.
        /// </summary>
        public bool IsNoOfPointsExceedsInMapping(string stationKey, Row mappedRow, string rowKey)
        {
            Station stnObj = (Station)htObjects[stationKey];
            Row row = (Row)htObjects[rowKey];
            return row.IsNoOfPointsExceedsInMapping(stnObj, mappedRow);
        }

        /// <summary>
        /// Only a modify is checked. For each logic row that contains this row, an unsupported
        /// basic type or a changed point count asks the user to confirm. Yes gives true and No
        /// gives false, and either answer ends the check without visiting further logic rows. With
        /// no logic rows, or when not modifying, the result is true.
        /// </summary>
        public bool IsValidInLogicExp(Row rowObj, bool isModify)
        {
            if (isModify)
            {
                List<Row> Lrwobj = GetLogicRowsContains(rowObj.Elementkey);
                foreach (LogicInterfaceMasterRow Lrw in Lrwobj)
                {
                    // When getRowBasicType returns NULL, the row's own BasicType is used.
                    BasicTypes basicType = getRowBasicType(rowObj);
                    if (basicType == BasicTypes.NULL)
                        basicType = rowObj.BasicType;
                    if (!Lrw.SupportBT(basicType))
                    {
                        if (MessageBox.Show(Resource.therowisconfiguredinthelogicexpressionof + " '" + Lrw.Parent.displayName + " - " + Lrw.Name + "'" + Environment.NewLine + Resource.modificationtotheselectedbasictypewilldeletethecorrespondinglogicexpression + " " + Resource.doyouwanttocontinue, Resource.warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            return true;
                        }
                        return false;
                    }
                    else
                    {
                        // The current NPOINTS value is compared with the one stored by
                        // protocolConfigCtrlr.getOldValuesXml(). That stored map must hold an
                        // NPOINTS entry.
                        if (rowObj.Parameters["NPOINTS"] != null && ((Parameter)rowObj.Parameters["NPOINTS"]).XmlInnerText != ((Parameter)protocolConfigCtrlr.getOldValuesXml()["NPOINTS"]).XmlInnerText)
                        {
                            if (MessageBox.Show("'" + rowObj.Name + "' " + Resource.isconfiguredinthelogicexpressionof + " '" + Lrw.Parent.displayName + " - " + Lrw.Name + "'. " + Resource.changeinnumberofpointsoftherowwoulddeletethecorrespondinglogicexpression + " " + Resource.doyouwanttocontinue, Resource.configuredinthelogicexpression, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                return true;
                            return false;
                        }
                    }
                }
            }
            return true;
        }
    }
}
