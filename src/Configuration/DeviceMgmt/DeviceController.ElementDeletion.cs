/*
 * Removes elements from a device's configuration tree and undoes the side records that point at
 * them. DeleteElement looks an element up by key in htObjects and runs cleanup chosen by its
 * element type. That cleanup covers settings databases, web files, channel and station number
 * lists, certificates, special functions, event and alarm entries, logic interface rows, mapping
 * links and diagnostics rows. It then detaches the element from its parent, the XML controller and
 * htObjects. RemoveChilds does the recursive detach of descendants, and the RemoveAllChannels and
 * RemoveAllSettings pairs use these two methods to clear whole subtrees.
 * UpdateProtocolConfiguration and UpdateSettings clear those subtrees, reload them from files, and
 * clear them again if loading throws.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using EasyConnect.Configuration.ProtocolConfiguration;

namespace EasyConnect.Configuration.DeviceMgmt
{
    public partial class DeviceController
    {
        /// <summary>
        /// Delete the object from the device configuration
        /// </summary>
        /// <param name="elementKey"></param>
        public void DeleteElement(string elementKey)
        {
            // Any exception raised during the cleanup below closes the progress form in the catch
            // block and is rethrown to the caller. Side records already removed before the failure
            // stay removed.
            try
            {
                // An unknown key skips all cleanup and detaching, but the logic-variable list
                // update after this block still runs.
                if (htObjects.ContainsKey(elementKey))
                {
                    // Set only after objToDelete has been detached, to the number of children its
                    // parent still has. It is the denominator for the Profile and Mapping progress
                    // percentages.
                    int noOfStationCount;
                    EasyConnectObjects.GenericObject objToDelete = (EasyConnectObjects.GenericObject)htObjects[elementKey];//Retrieve the object to be deleted
                    // objParent is read by the sibling scans, the detach step and several progress
                    // denominators below.
                    EasyConnectObjects.GenericObject objParent = (EasyConnectObjects.GenericObject)objToDelete.Parent;

                    // Associations and elements of the MRTU_IO and FRTU_IO protocols are deleted
                    // without showing the progress form. The same three-part test near the end
                    // decides whether to close it, so the two conditions must stay identical.
                    if (objToDelete.ElementType != GlobalData.ElementType.Association &&
                        objToDelete.ProtocolType != GlobalData.ProtocolList.getProtocol("MRTU_IO") &&
                        objToDelete.ProtocolType != GlobalData.ProtocolList.getProtocol("FRTU_IO"))
                    {
                        GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                        GeneralForms.fclsPrgBar.UpdateProgress(Resource.deletingdots, 2);
                    }

                    // Settings-type elements each build their own database manager on this
                    // controller, and that manager drops the element's stored records before the
                    // element leaves the tree.
                    if (objToDelete.ElementType == GlobalData.ElementType.Dialup)
                    {
                        DBManagement.SettingsDBMgmt.DialupDBMgmt dialup = new DBManagement.SettingsDBMgmt.DialupDBMgmt(this);
                        dialup.RemoveDialup(objToDelete);
                    }
                    if (objToDelete.ElementType == GlobalData.ElementType.DialinOption)
                    {
                        DBManagement.SettingsDBMgmt.DialInDBMgmnt dialIn = new DBManagement.SettingsDBMgmt.DialInDBMgmnt(this);
                        dialIn.RemoveDialin(objToDelete);
                    }
                    if (objToDelete.ElementType == GlobalData.ElementType.SNMP)
                    {
                        DBManagement.SettingsDBMgmt.SNMPDBMgmt snmp = new DBManagement.SettingsDBMgmt.SNMPDBMgmt(this);
                        snmp.RemoveSNMP(objToDelete);
                    }
                    if (objToDelete.ElementType == GlobalData.ElementType.RALBETOSettings)
                    {
                        DBManagement.SettingsDBMgmt.RALBETOSettingsManagement ralbetoSettings = new DBManagement.SettingsDBMgmt.RALBETOSettingsManagement(this);
                        ralbetoSettings.RemoveRALBETOSettings(objToDelete);
                    }
                    // FireWall and NATTable share one manager. A NATTable additionally loses its
                    // NAT siblings and resets ENABLEIPFWD further down.
                    if (objToDelete.ElementType == GlobalData.ElementType.FireWall ||
                        objToDelete.ElementType == GlobalData.ElementType.NATTable)
                    {
                        DBManagement.SettingsDBMgmt.FireWallSettDBMgmnt fireWall = new DBManagement.SettingsDBMgmt.FireWallSettDBMgmnt(this);
                        fireWall.RemoveFireWall(objToDelete);
                    }
                    // An HMI page is taken out of the web configuration file, then the popup
                    // configuration file, then the popup links, in that order.
                    if (objToDelete.ElementType == GlobalData.ElementType.HMIPage)
                    {
                        DBManagement.SettingsDBMgmt.WebServerDBMgmt webServer = new DBManagement.SettingsDBMgmt.WebServerDBMgmt(this);
                        webServer.updateWebConfigFile(objToDelete);
                        webServer.updatePopupConfigFile(objToDelete);
                        webServer.RemovePopupLinks(objToDelete);
                    }

                    // Deleting the Globals element tears down every channel beneath it.
                    // refreshDGVRows is raised here, as it is for channel and station deletes.
                    if (objToDelete.ElementType == GlobalData.ElementType.Globals)
                    {
                        EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.refreshDGVRows = true;
                        foreach (EasyConnectObjects.GenericObject chnObj in objToDelete.ChildList)
                        {
                            EasyConnectObjects.GenericObject childObj = chnObj;
                            // Only Channel children are processed; other children of the Globals
                            // element are left to RemoveChilds.
                            if (childObj.ElementType == GlobalData.ElementType.Channel)
                            {
                                int i = 1;
                                EasyConnectObjects.Protocols.Channel chnChildObj = (EasyConnectObjects.Protocols.Channel)childObj;
                                foreach (EasyConnectObjects.GenericObject node in chnChildObj.ChildList)
                                {
                                    EasyConnectObjects.GenericObject nodeChild = node;


                                    if (nodeChild.ElementType == GlobalData.ElementType.SlaveStation ||
                               nodeChild.ElementType == GlobalData.ElementType.MasterStation)
                                    {
                                        // The station's number is dropped from stnList when
                                        // present, so the list no longer holds it.
                                        if (stnList.Contains(((EasyConnectObjects.Protocols.Station)nodeChild).StationNo.ToString()))
                                            stnList.Remove(((EasyConnectObjects.Protocols.Station)nodeChild).StationNo.ToString());
                                    }


                                    // i is the 1-based position of the current node, so a channel
                                    // with 4 nodes reports 25, 50, 75 and 100 percent.
                                    GeneralForms.fclsPrgBar.UpdateProgress("Deleting " + nodeChild.ProtocolName + " " + nodeChild.displayName + "....", i * 100 / chnChildObj.ChildList.Count);


                                    // Each station's rows are visited from last to first. Profile
                                    // rows release their special functions, event and alarm
                                    // entries and logic interface rows. Mapped rows release their
                                    // source row's tie to this station.
                                    for (int Index = nodeChild.ChildList.Count - 1; Index >= 0; Index--)
                                    {
                                        EasyConnectObjects.GenericObject prfRowObj = nodeChild.ChildList[Index];

                                        if (prfRowObj.ElementType == GlobalData.ElementType.ProfileRow)
                                        {
                                            foreach (EasyConnectObjects.GenericObject spFuncObj in prfRowObj.ChildList)
                                            {
                                                EasyConnectObjects.GenericObject SfChildObj = (EasyConnectObjects.GenericObject)spFuncObj;
                                                // addedSpFunctions is keyed by the OFFSETNUM cell
                                                // value. The value test finds this special function,
                                                // and the key read from its own OFFSETNUM parameter
                                                // removes it.
                                                if (addedSpFunctions.ContainsValue((EasyConnectObjects.Protocols.SpecialFunction)SfChildObj))
                                                    addedSpFunctions.Remove(((EasyConnectObjects.Parameter)SfChildObj.Parameters["OFFSETNUM"]).CellValue);
                                            }
                                            DeleteEventAndAlarmEntry((EasyConnectObjects.Protocols.Row)prfRowObj, false, 0);
                                            deleteLogicInterfaceRows(prfRowObj.Elementkey, true, -1);
                                        }

                                        if (prfRowObj.ElementType == GlobalData.ElementType.MappedRow)
                                        {

                                            EasyConnectObjects.Protocols.Row mappedRow = (EasyConnectObjects.Protocols.Row)prfRowObj;
                                            EasyConnectObjects.Protocols.Row mapFrow = mappedRow.MapFrom;

                                            // The source row is removed from list only when found,
                                            // because IndexOf returns -1 for an absent item and
                                            // RemoveAt would throw on that.
                                            if (list.Count != 0)
                                            {
                                                int indx1 = (int)list.IndexOf((object)mapFrow);
                                                if (indx1 >= 0)
                                                    list.RemoveAt(indx1);
                                            }
                                            // The station number is removed as a key from the
                                            // source row's isAutomapEnabled map, leaving no entry
                                            // for this station.
                                            mapFrow.isAutomapEnabled.Remove(((EasyConnectObjects.Protocols.Station)nodeChild).StationNo);
                                        }
                                    }
                                    i++;
                                }

                                // After the node loop, i is one more than the channel's node
                                // count, and the percentage is taken against the number of
                                // children the Globals element's parent has.
                                GeneralForms.fclsPrgBar.UpdateProgress("Deleting " + objToDelete.Name + "....", (i * 100) / (objParent.ChildList.Count));
                            }

                        }
                    }

                    // Deleting a channel cleans up the Event Logger window state, diagnostics
                    // rows, the channel number, certificates, C37.118 stream data, station numbers
                    // and each station's rows.
                    if (objToDelete.ElementType == GlobalData.ElementType.Channel)
                    {
                        EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.refreshDGVRows = true;
                        // The null tests below skip every diagnostics step when this lookup yields
                        // no Diagnostics channel.
                        EasyConnectObjects.Protocols.Channel viewDiagnosticsChnl = converterObj.GetChannel("Diagnostics");

                        // When the parent has one channel left, counted while this channel is
                        // still attached, and that channel is an Event_Logger_Master, the Event
                        // Logger window tag is switched off and the grandparent is rewritten in
                        // the XML.
                        if(objToDelete.ProtocolType == GlobalData.ProtocolList.getProtocol("Event_Logger_Master")
                            && GetNoOfChildElements(objParent.Elementkey, objToDelete.ElementType) == 1)
                        {
                            ConverterObj.HandleEventLoggerWindowTag(false);

                            EasyConnectObjects.GenericObject loggerObj = objToDelete.Parent.Parent;
                            devXmlCtrlr.ModifyElement(loggerObj);
                        }
                        if (viewDiagnosticsChnl != null) //Remove the Diagnostic Row from stationndiagnositc and Master global
                        {
                            // The Diagnostics channel's first child is taken as its global master
                            // station. Rows it reports as depending on this channel's display name
                            // are deleted before the channel itself.
                            EasyConnectObjects.Protocols.GlobalMasterStation ms =
                                                           (EasyConnectObjects.Protocols.GlobalMasterStation)viewDiagnosticsChnl.ChildList[0];

                            if (ms != null)
                            {
                                List<EasyConnectObjects.Protocols.Row> dependentvar = ms.getChannelDependentVariable(objToDelete.displayName);
                                if (dependentvar.Count > 0)
                                {
                                    foreach (EasyConnectObjects.Protocols.Row row in dependentvar)
                                    {
                                        EasyConnectObjects.Protocols.Row lr = (EasyConnectObjects.Protocols.Row)row;
                                        // Each dependent row goes through the full DeleteElement
                                        // path, including its own type-specific cleanup and its
                                        // removal from htObjects.
                                        DeleteElement(lr.Elementkey);
                                    }
                                }

                            }
                        }

                        // The channel is found among its parent's children by Name, so a sibling
                        // with the same Name receives the same cleanup.
                        foreach (EasyConnectObjects.GenericObject chnObj in objParent.ChildList)
                        {
                            EasyConnectObjects.GenericObject childObj = chnObj;
                            if (childObj.ElementType == GlobalData.ElementType.Channel)
                            {
                                int i = 1;
                                EasyConnectObjects.Protocols.Channel chnChildObj = (EasyConnectObjects.Protocols.Channel)childObj;
                                if (chnChildObj.Name == objToDelete.Name)
                                {
                                    EasyConnectObjects.Parameter parm = null;
                                    if (chnList.Contains(chnChildObj.ChannelNo.ToString()))
                                        chnList.Remove(chnChildObj.ChannelNo.ToString());

                                    // The TYPE parameter chooses the certificate cleanup. With
                                    // "3", one certificate keyed "<channel>.0" is reset for the
                                    // channel. With "1", one certificate per station is reset,
                                    // keyed "<channel>.<station>", so channel 2 gives "2.0" for
                                    // the first case.
                                    if (chnChildObj.Parameters.ContainsKey("TYPE"))
                                    {
                         
                                         parm =(EasyConnectObjects.Parameter)chnChildObj.Parameters["TYPE"];
                                        if (parm.XmlInnerText == "3")
                                        {
                                            string chnNodeNo = chnChildObj.ChannelNo.ToString() + "." + "0";
                                            certificate.Reset(chnNodeNo,devID);
                                        }
                                    }

                                    foreach (EasyConnectObjects.GenericObject node in chnChildObj.ChildList)
                                    {
                                        EasyConnectObjects.GenericObject nodeChild = node;


                                        if (nodeChild.ElementType == GlobalData.ElementType.SlaveStation ||
                                   nodeChild.ElementType == GlobalData.ElementType.MasterStation)
                                        {
                                            // Stations of the C_37118_Master protocol also have
                                            // their stream data removed.
                                            if (nodeChild.ProtocolType == GlobalData.ProtocolList.getProtocol("C_37118_Master")) 
                                            {
                                                removeC37StreamNodeData((EasyConnectObjects.Protocols.Station)nodeChild);
                                            }
                                            if (stnList.Contains(((EasyConnectObjects.Protocols.Station)nodeChild).StationNo.ToString()))
                                                stnList.Remove(((EasyConnectObjects.Protocols.Station)nodeChild).StationNo.ToString());

                                            if (parm != null)
                                            {
                                                if (parm.XmlInnerText == "1")
                                                {
                                                    // Channel 2 with station 5 builds the key "2.5".
                                                    string chnNodeNo = chnChildObj.ChannelNo.ToString() + "." + ((EasyConnectObjects.Protocols.Station)nodeChild).StationNo.ToString();
                                                    certificate.Reset(chnNodeNo,devID);
                                                }
                                            }

                                            if (viewDiagnosticsChnl != null)
                                            {
                                                EasyConnectObjects.Protocols.GlobalMasterStation ms =
                                                    (EasyConnectObjects.Protocols.GlobalMasterStation)viewDiagnosticsChnl.ChildList[0];

                                                if (ms != null)
                                                {
                                                    // Diagnostics rows tied to this station's display
                                                    // name are deleted recursively, like the
                                                    // channel-level rows above.
                                                    List<EasyConnectObjects.Protocols.Row> dependentvar = ms.getNodeDependentVariable(nodeChild.displayName);
                                                    if (dependentvar.Count > 0)
                                                    {
                                                        foreach (EasyConnectObjects.Protocols.Row row in dependentvar)
                                                        {
                                                            EasyConnectObjects.Protocols.Row lr = (EasyConnectObjects.Protocols.Row)row;
                                                            DeleteElement(lr.Elementkey);
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        // Same percentage scheme as the Globals branch, driven by
                                        // the node position i.
                                        GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + nodeChild.ProtocolName + " " + nodeChild.displayName + "....", i * 100 / chnChildObj.ChildList.Count);


                                        // Same row release as in the Globals branch. Here the
                                        // logic interface rows are deleted before the event and
                                        // alarm entries.
                                        for (int Index = nodeChild.ChildList.Count - 1; Index >= 0; Index--)
                                        {
                                            EasyConnectObjects.GenericObject prfRowObj = nodeChild.ChildList[Index];

                                            if (prfRowObj.ElementType == GlobalData.ElementType.ProfileRow)
                                            {
                                                foreach (EasyConnectObjects.GenericObject spFuncObj in prfRowObj.ChildList)
                                                {
                                                    EasyConnectObjects.GenericObject SfChildObj = (EasyConnectObjects.GenericObject)spFuncObj;
                                                    if (addedSpFunctions.ContainsValue((EasyConnectObjects.Protocols.SpecialFunction)SfChildObj))
                                                        addedSpFunctions.Remove(((EasyConnectObjects.Parameter)SfChildObj.Parameters["OFFSETNUM"]).CellValue);
                                                }
                                                deleteLogicInterfaceRows(prfRowObj.Elementkey,true, -1);
                                                DeleteEventAndAlarmEntry((EasyConnectObjects.Protocols.Row)prfRowObj, false,0);
                                            }

                                            if (prfRowObj.ElementType == GlobalData.ElementType.MappedRow)
                                            {

                                                EasyConnectObjects.Protocols.Row mappedRow = (EasyConnectObjects.Protocols.Row)prfRowObj;
                                                EasyConnectObjects.Protocols.Row mapFrow = mappedRow.MapFrom;

                                                if (list.Count != 0)
                                                {
                                                    int indx1 = (int)list.IndexOf((object)mapFrow);
                                                    if (indx1 >= 0)
                                                        list.RemoveAt(indx1);
                                                }
                                                mapFrow.isAutomapEnabled.Remove(((EasyConnectObjects.Protocols.Station)nodeChild).StationNo);
                                            }
                                        }
                                        i++;
                                    }
                                }
                                i++;
                                // The second increment puts i one past the node count plus one
                                // before the percentage is taken against the parent's child count.
                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + objToDelete.displayName + "....", (i * 100) / (objParent.ChildList.Count));
                            }

                        }
                    }

                    // Deleting a station scans every node under its channel. Every sibling
                    // station's entry in iec103DigitalPointTab is dropped, and only the one whose
                    // Name matches gets the full cleanup.
                    if (objToDelete.ElementType == GlobalData.ElementType.SlaveStation ||
                        objToDelete.ElementType == GlobalData.ElementType.MasterStation)
                    {
                        EasyConnectObjects.EventsAndAlarms.EventAlarmConstants.refreshDGVRows = true;
                        int i = 1;
                        
                        foreach (EasyConnectObjects.GenericObject node in objParent.ChildList)
                        {
                            // i advances before each sibling, and the progress line at the end of
                            // the loop body runs for every sibling, station or not.
                            i = i + 1;
                            if (node.ElementType == GlobalData.ElementType.MasterStation || node.ElementType == GlobalData.ElementType.SlaveStation)
                            {
                                EasyConnectObjects.Protocols.Station stn = (EasyConnectObjects.Protocols.Station)node;
                                if (iec103DigitalPointTab.ContainsKey(stn))
                                {
                                    iec103DigitalPointTab.Remove(stn);
                                }
                                if (stn.Name == objToDelete.Name)
                                {
                                    if (node.ProtocolType == GlobalData.ProtocolList.getProtocol("C_37118_Master"))
                                    {
                                        removeC37StreamNodeData(stn);
                                    }
                                    // Diagnostics rows that depend on the station's display name
                                    // are deleted recursively before the station's own rows are
                                    // released.
                                    EasyConnectObjects.Protocols.Channel viewDiagnosticsChnl = converterObj.GetChannel("Diagnostics");
                                    if (viewDiagnosticsChnl != null)
                                    {
                                        EasyConnectObjects.Protocols.GlobalMasterStation ms =
                                                                       (EasyConnectObjects.Protocols.GlobalMasterStation)viewDiagnosticsChnl.ChildList[0];

                                        if (ms != null)
                                        {
                                            List<EasyConnectObjects.Protocols.Row> dependentvar = ms.getNodeDependentVariable(objToDelete.displayName);
                                            if (dependentvar.Count > 0)
                                            {
                                                foreach (EasyConnectObjects.Protocols.Row row in dependentvar)
                                                {
                                                    EasyConnectObjects.Protocols.Row lr = (EasyConnectObjects.Protocols.Row)row;
                                                    DeleteElement(lr.Elementkey);
                                                }
                                            }

                                        }
                                    }


                                    if (stnList.Contains(stn.StationNo.ToString()))
                                        stnList.Remove(stn.StationNo.ToString());

                                    // The certificate key joins the parent channel's number and
                                    // the station number, so channel 3 with station 12 gives
                                    // "3.12". The cast requires the station's parent to be a
                                    // Channel.
                                    string chnNodeNo = ((EasyConnectObjects.Protocols.Channel)stn.Parent).ChannelNo.ToString() + "." + stn.StationNo.ToString();
                                    certificate.Reset(chnNodeNo,devID);

                                    // Rows are released from last to first, with the same profile
                                    // and mapped row handling as in the channel branch.
                                    for (int Index = stn.ChildList.Count - 1; Index >= 0; Index--)
                                    {
                                        EasyConnectObjects.GenericObject prfRowObj = stn.ChildList[Index];

                                        if (prfRowObj.ElementType == GlobalData.ElementType.ProfileRow)
                                        {
                                            foreach (EasyConnectObjects.GenericObject spFuncObj in prfRowObj.ChildList)
                                            {
                                                EasyConnectObjects.GenericObject SfChildObj = (EasyConnectObjects.GenericObject)spFuncObj;
                                                if (addedSpFunctions.ContainsValue((EasyConnectObjects.Protocols.SpecialFunction)SfChildObj))
                                                    addedSpFunctions.Remove(((EasyConnectObjects.Parameter)SfChildObj.Parameters["OFFSETNUM"]).CellValue);
                                            }
                                            deleteLogicInterfaceRows(prfRowObj.Elementkey,true, -1);
                                            DeleteEventAndAlarmEntry((EasyConnectObjects.Protocols.Row)prfRowObj, false,0);
                                        }

                                        if (prfRowObj.ElementType == GlobalData.ElementType.MappedRow)
                                        {

                                            EasyConnectObjects.Protocols.Row mappedRow = (EasyConnectObjects.Protocols.Row)prfRowObj;
                                            EasyConnectObjects.Protocols.Row mapFrow = mappedRow.MapFrom;

                                            if (list.Count != 0)
                                            {
                                                int indx1 = (int)list.IndexOf((object)mapFrow);
                                                if (indx1 >= 0)
                                                    list.RemoveAt(indx1);
                                            }
                                            // The automap entry removed here is keyed by the
                                            // deleted station's own number.
                                            mapFrow.isAutomapEnabled.Remove(((EasyConnectObjects.Protocols.Station)objToDelete).StationNo);
                                        }
                                    }
                                }

                            }

                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + objToDelete.displayName + "....", (i * 100) / (objParent.ChildList.Count));

                        }

                    }

                    isDateSetExist(objToDelete);
                    // The element is detached only if the parent still lists it. Its XML node is
                    // removed before the in-memory link.
                    if (objParent.ChildList.Contains(objToDelete))
                    {
                        devXmlCtrlr.Remove(objToDelete);
                        objParent.ChildList.Remove(objToDelete);
                    }

                    // Converter and TestServer elements stop here, after the detach. RemoveChilds
                    // is not run for them, their htObjects entry stays, and the logic-variable
                    // update at the end is skipped.
                    if (objToDelete.ElementType == GlobalData.ElementType.Converter ||
                        objToDelete.ElementType == GlobalData.ElementType.TestServer)
                    {
                        GeneralForms.fclsPrgBar.UpdateProgress(Resource.deletingdots, 95);
                        GeneralForms.fclsPrgBar.CloseProgressBarForm();
                        return;
                    }

                    // RemoveChilds strips all descendants from the tree and htObjects, so every
                    // cleanup that needs those descendants must run before this call.
                    RemoveChilds(objToDelete);

                    // With 4 children left, the Profile and Mapping loops below report 25, 50, 75
                    // and 100 percent as i counts down from 3 to 0.
                    noOfStationCount = objParent.ChildList.Count;
                    // A single profile row gets the event, alarm and logic interface cleanup, plus
                    // the DeleteProfileandMappedRowlog call that single mapped rows also make.
                    if (objToDelete.ElementType == GlobalData.ElementType.ProfileRow)
                    {
                        DeleteEventAndAlarmEntry((EasyConnectObjects.Protocols.Row)objToDelete, false,0);
                        deleteLogicInterfaceRows(objToDelete.Elementkey,true, -1);
                        DeleteProfileandMappedRowlog(((EasyConnectObjects.Protocols.Row)objToDelete));
                    }

                    // For a Profile, every ProfileRow among objParent's children releases its
                    // special functions, logic interface rows and event and alarm entries, and is
                    // then removed from the tree and htObjects. The reverse walk keeps unvisited
                    // indices valid while items are removed.
                    if (objToDelete.ElementType == GlobalData.ElementType.Profile)
                    {
                        for (int i = objParent.ChildList.Count - 1; i > -1; i--)
                        {
                            EasyConnectObjects.GenericObject nodeChild = objParent.ChildList[i];
                            if (nodeChild.ElementType == EasyConnect.GlobalData.ElementType.ProfileRow)
                            {
                                foreach (EasyConnectObjects.GenericObject spFuncObj in nodeChild.ChildList)
                                {
                                    EasyConnectObjects.GenericObject SfChildObj = (EasyConnectObjects.GenericObject)spFuncObj;
                                    if (addedSpFunctions.ContainsValue((EasyConnectObjects.Protocols.SpecialFunction)SfChildObj))
                                        addedSpFunctions.Remove(((EasyConnectObjects.Parameter)SfChildObj.Parameters["OFFSETNUM"]).CellValue);
                                }
                                deleteLogicInterfaceRows(nodeChild.Elementkey,true, -1);
                                DeleteEventAndAlarmEntry((EasyConnectObjects.Protocols.Row)nodeChild, false,0);
                                
                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + objParent.ProtocolName + " " + objParent.displayName + "....", ((noOfStationCount - i) * 100) / (noOfStationCount));
                                RemoveChilds(nodeChild);
                                objParent.ChildList.Remove(nodeChild);
                                htObjects.Remove(nodeChild.Elementkey);
                            }
                        }
                    }

                    // Removing a NAT table also removes every NAT element under the same parent,
                    // walking backwards because entries are removed inside the loop.
                    if (objToDelete.ElementType == GlobalData.ElementType.NATTable)
                    {
                        for (int i = objToDelete.Parent.ChildList.Count - 1; i >= 0; i--)
                        {
                            if (objToDelete.Parent.ChildList[i].ElementType == GlobalData.ElementType.NAT)
                            {
                                EasyConnectObjects.GenericObject natObj = objToDelete.Parent.ChildList[i];

                                objToDelete.Parent.ChildList.Remove(natObj);
                                htObjects.Remove(natObj.Elementkey);
                            }
                        }

                        if (objToDelete.ElementType == GlobalData.ElementType.NATTable)
                        {
                            // The parent's ENABLEIPFWD parameter is set to "0" through
                            // ModifyParameter. The list of changed parameters it returns is not
                            // used.
                            EasyConnectObjects.Parameter param = (EasyConnectObjects.Parameter)objParent.Parameters["ENABLEIPFWD"];
                            List<EasyConnectObjects.Parameter> changedParams;
                            objParent.ModifyParameter(param, "0", out changedParams, EasyConnect.GlobalData.UpdateType.INSERT);
                        }
                    }

                    // Deleting a Mapping removes each MappedRow among objParent's children, with
                    // its descendants, from the tree and htObjects. It then sets that row's source
                    // isAutomapEnabled entry for the parent station to true.
                    if (objToDelete.ElementType == GlobalData.ElementType.Mapping)
                    {
                        for (int i = objParent.ChildList.Count - 1; i > -1; i--)
                        {
                            EasyConnectObjects.GenericObject nodeChild = objParent.ChildList[i];
                            if (nodeChild.ElementType == EasyConnect.GlobalData.ElementType.MappedRow)
                            {
                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.deletingdots + " " + objParent.displayName + "....", ((noOfStationCount - i) * 100) / (noOfStationCount));
                                RemoveChilds(nodeChild);
                                objParent.ChildList.Remove(nodeChild);
                                htObjects.Remove(nodeChild.Elementkey);
                                ((EasyConnectObjects.Protocols.Row)nodeChild).MapFrom.isAutomapEnabled[((EasyConnectObjects.Protocols.Station)objToDelete.Parent).StationNo] = true;
                            }
                        }
                    }

                    // A single mapped row is logged and its source row is dropped from list.
                    // RemoveChilds has already unlinked it from the source's MappedRows.
                    if (objToDelete.ElementType == GlobalData.ElementType.MappedRow)
                    {
                        EasyConnectObjects.Protocols.Row mappedRow = (EasyConnectObjects.Protocols.Row)objToDelete;
                        DeleteProfileandMappedRowlog(((EasyConnectObjects.Protocols.Row)objToDelete));
                        EasyConnectObjects.Protocols.Row mapFrow = mappedRow.MapFrom;

                        if (list.Count != 0)
                        {
                            int indx1 = (int)list.IndexOf((object)mapFrow);
                            if (indx1 >= 0)
                                list.RemoveAt(indx1);
                        }
                    }
                    // An EventsAndAlarms element also has its database removed.
                    if (objToDelete.ElementType == GlobalData.ElementType.EventsAndAlarms)
                    {
                        DeleteEventAndAlarmDB();
                    }
                    //Remove the object
                    htObjects.Remove(objToDelete.Elementkey);


                    // Mirrors the test at the top, so the form is closed only on the paths that
                    // opened it.
                    if (objToDelete.ElementType != GlobalData.ElementType.Association &&
                        objToDelete.ProtocolType != GlobalData.ProtocolList.getProtocol("MRTU_IO") &&
                        objToDelete.ProtocolType != GlobalData.ProtocolList.getProtocol("FRTU_IO"))
                    {
                        GeneralForms.fclsPrgBar.UpdateProgress(Resource.deletingdots, 95);
                        GeneralForms.fclsPrgBar.CloseProgressBarForm();
                    }
                }
                // Runs on every call, including calls with an unknown key, unless the converter is
                // a TestServer.
                if (ConverterObj.ElementType != GlobalData.ElementType.TestServer)
                    devXmlCtrlr.updateLogicVariableList(converterObj);
            }
            catch (Exception ex)
            {
                // The form is closed even for element types that never opened it, then the
                // exception propagates.
                GeneralForms.fclsPrgBar.CloseProgressBarForm();
                throw ex;
            }

        }
        /// <summary>
        /// Remove all the child objects from the object
        /// </summary>
        /// <param name="genObj"></param>
        private void RemoveChilds(EasyConnectObjects.GenericObject genObj)
        {
            //Delete all the childobjects
            int stationCount;
     
            // The starting count is a fixed denominator while the list shrinks, so 4 children
            // report 25, 50, 75 and 100 percent.
            stationCount = genObj.ChildList.Count;
            // Children are taken from last to first, so removing one never shifts the indices
            // still to be visited. Each child's own subtree is cleared before the child is
            // removed.
            for (int i = genObj.ChildList.Count - 1; i > -1; i--)
            {
                EasyConnectObjects.GenericObject nodeChild = genObj.ChildList[i];
                RemoveChilds(nodeChild);

                GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + genObj.ProtocolName + " " + nodeChild.Name + "....", ((stationCount - i) * 100) / (stationCount));
                genObj.ChildList.Remove(nodeChild);
                // Children with an empty key or no htObjects entry are still detached from the
                // tree; only the htObjects removal is skipped.
                if (!string.IsNullOrEmpty(nodeChild.Elementkey) && htObjects.ContainsKey(nodeChild.Elementkey))
                    htObjects.Remove(nodeChild.Elementkey);

            }
            // A profile row also takes each of its mapped rows out of that row's parent and out of
            // htObjects.
            if (genObj.ElementType == GlobalData.ElementType.ProfileRow && genObj is EasyConnectObjects.Protocols.Row)
            {
                foreach (EasyConnectObjects.Protocols.Row mappedRow in ((EasyConnectObjects.Protocols.Row)genObj).MappedRows)
                {
                    mappedRow.Parent.ChildList.Remove(mappedRow);
                    htObjects.Remove(mappedRow.Elementkey);
                }
            }

            // A mapped row unlinks itself from its source row's MappedRows, so the source no
            // longer lists it.
            if (genObj.ElementType == GlobalData.ElementType.MappedRow && genObj is EasyConnectObjects.Protocols.Row)
            {
                EasyConnectObjects.Protocols.Row mapFrow = ((EasyConnectObjects.Protocols.Row)genObj).MapFrom;
                mapFrow.MappedRows.Remove((EasyConnectObjects.Protocols.Row)genObj);
            }
            // An EventsAndAlarms node removes itself from its parent and htObjects, whether it was
            // passed in directly or reached as a descendant.
            if (genObj.ElementType == GlobalData.ElementType.EventsAndAlarms)
            {
                genObj.Parent.ChildList.Remove(genObj);
                htObjects.Remove(genObj.Elementkey);

            }
        }
        /// <summary>
        /// Remove all the protocol channels and any association between the objects created before
        /// deleting the converter object
        /// </summary>
        public void RemoveAllChannels()
        {
            // Only the first ProtocolConfiguration child of the converter is cleared; with none,
            // the method does nothing.
            foreach (EasyConnectObjects.GenericObject obj in converterObj.ChildList)
            {
                if (obj.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                {
                    RemoveAllChannels(obj);
                    return;
                }
            }
        }
        /// <summary>
        /// Remove all the protocol channels and any association between the objects created before
        /// deleting the converter object
        /// </summary>
        public void RemoveAllChannels(EasyConnectObjects.GenericObject protConfigObj)
        {
            // Tree items are removed by key while the channel objects are still in the list being
            // enumerated, before RemoveChilds empties that list.
            foreach (EasyConnectObjects.GenericObject chnElement in protConfigObj.ChildList)
            {
                configurator.RemoveTreeItem(chnElement.Elementkey);
            }
            // The channels and all their descendants then leave the model and htObjects.
            RemoveChilds(protConfigObj);

            //Remove the Unsaved Open Configuration Event Changes, if any
            UserInterface.Configuration.EventsAlarmsConfiguration.fclsEventsAndAlarms.listEventsAndAlarmsConf.Remove(devID);
            //Remove the Configuration files
            DBManagement.ProjectFileController.Instance().RemoveEventAndAlarmFolder(devID);
            // The XML controller is reset and refilled from the converter under its own parent, so
            // the XML no longer holds the removed channels.
            devXmlCtrlr.Reset();
            devXmlCtrlr.InsertToXML(converterObj.Parent, converterObj);
        }
        /// <summary>
        /// Remove all the settings elements of the converter object
        /// </summary>
        public void RemoveAllSettings()
        {

            // Only the first Settings, MRTUConfiguration or FRTUConfiguration child of the
            // converter is processed.
            foreach (EasyConnectObjects.GenericObject obj in converterObj.ChildList)
            {
                if (obj.ElementType == GlobalData.ElementType.Settings ||
                    obj.ElementType == GlobalData.ElementType.MRTUConfiguration
                    || obj.ElementType == GlobalData.ElementType.FRTUConfiguration)
                {
                    RemoveAllSettings(obj);
                    return;
                }

            }
        }
        /// <summary>
        /// Remove all the settings elements below the given settings object
        /// </summary>
        public void RemoveAllSettings(EasyConnectObjects.GenericObject settingsObj)
        {
            // Walks backwards because matching children are removed inside the loop.
            for (int i = settingsObj.ChildList.Count - 1; i > -1; i--)
            {
                EasyConnectObjects.GenericObject nodeChild = settingsObj.ChildList[i];

                // A Network element is kept and only its NATTable children are removed.
                if (nodeChild.ElementType == GlobalData.ElementType.Network)
                {
                    for (int j = nodeChild.ChildList.Count - 1; j > -1; j--)
                    {
                        EasyConnectObjects.GenericObject childnodeChild = nodeChild.ChildList[j];
                        if (childnodeChild.ElementType == GlobalData.ElementType.NATTable)
                        {
                            // Each NAT table is removed from the tree view, the child list and
                            // htObjects, and then DeleteElement is called with its key.
                            configurator.RemoveTreeItem(childnodeChild.Elementkey);
                            nodeChild.ChildList.Remove(childnodeChild);
                            htObjects.Remove(childnodeChild.Elementkey);
                            DeleteElement(childnodeChild.Elementkey);
                        }
                    }
                }
                else
                {
                    // LAN interface and serial port settings are kept; every other settings child
                    // goes the same way as a NAT table.
                    if (nodeChild.ElementType != GlobalData.ElementType.LanIterface
                        && nodeChild.ElementType != GlobalData.ElementType.SerialPortSettings)
                    {
                        configurator.RemoveTreeItem(nodeChild.Elementkey);

                        settingsObj.ChildList.Remove(nodeChild);
                        htObjects.Remove(nodeChild.Elementkey);
                        DeleteElement(nodeChild.Elementkey);
                    }
                }
            }

        }
        /// <summary>
        /// Replaces the protocol channels with the channels imported from devConfigFile and selects
        /// the protocol configuration node in the tree.
        /// </summary>
        public void UpdateProtocolConfiguration(string devConfigFile)
        {
            // This first clearing runs outside the try block, so an exception here propagates
            // without the second clearing in the catch.
            RemoveAllChannels();
            try
            {
                // protConfigObj stays null if the converter has no ProtocolConfiguration child,
                // and the calls below then throw inside the try.
                EasyConnectObjects.GenericObject protConfigObj = null;
                foreach (EasyConnectObjects.GenericObject obj in converterObj.ChildList)
                {
                    if (obj.ElementType == EasyConnect.GlobalData.ElementType.ProtocolConfiguration)
                    {
                        protConfigObj = obj;
                        break;
                    }
                }
                // The located node is cleared again directly before the import, so imported
                // channels never mix with old ones.
                RemoveAllChannels(protConfigObj);
                devXmlCtrlr.ImportChannels(protConfigObj, devConfigFile);
                configurator.SelectTreeItem(protConfigObj.Elementkey, true);
            }
            catch (System.Exception e)
            {
                // A failed import is cleared back to no channels before the exception is rethrown.
                RemoveAllChannels();
                throw e;
            }

        }
        /// <summary>
        /// Clears the settings subtree, then reloads each kind in a fixed order: LAN, SNMP,
        /// dial-in, dial-up, TLS files, RALBETO, firewall and web server.
        /// </summary>
        public void UpdateSettings()
        {
            try
            {
                RemoveAllSettings();
                LoadLanSettingsFile();
                LoadSNMPSettingsOnRevision();
                LoadDialInSettingsOnRevision();
                LoadDialupSettingsOnRevision();
                LoadTLSFilesOnRevision();
                LoadRALBETOSettingsOnRevision();
                LoadFireWallSettingsFile();
                LoadWebServerSettingsFile();
            }
            catch (System.Exception e)
            {
                // Any failure while clearing or loading leaves the settings cleared again before
                // the exception is rethrown.
                RemoveAllSettings();
                throw e;
            }
        }
        /// <summary>
        /// Looks the element up by key and lets the converter judge whether newComPort can be used
        /// for it.
        /// </summary>
        public bool ValidateComPort(string objKey, string newComPort)
        {
            EasyConnectObjects.GenericObject chObj = (EasyConnectObjects.GenericObject)htObjects[objKey];
            return converterObj.ValidateComPort(chObj, newComPort);

        }
        /// <summary>
        /// Looks the element up by key and has it fill the display list for the given parameter.
        /// </summary>
        public void FillParameterDisplayList(string elementKey, EasyConnectObjects.Parameter param)
        {
            EasyConnectObjects.GenericObject genObj = (EasyConnectObjects.GenericObject)htObjects[elementKey];
            genObj.FillParameterDisplayList(param);
        }

    }
}
