/*
 * Connects the device configuration screens to a DeviceController: it builds the WinForms editors
 * for channels, stations and profile or mapping rows, forwards saves, deletes and parameter edits
 * to the controller, and writes file names into parameters after import, export or retrieval.
 * GetStationForm picks a tab set by station class and protocol key. Where a tab needs a child
 * element, it first creates and saves that child. ModifyRow takes a snapshot of a row's parameters
 * into oldValuesXml, shows an editor, and on cancel writes the snapshot back. One
 * ProfileAndMapping form, created in the constructor, is shared by the display, refresh and
 * auto-map methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.EasyConnectObjects;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Protocols;
using System.IO;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.ProtocolConfiguration.C37118;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.Protocols.TCP;
using EasyConnect.EasyConnectObjects.Protocols.TCP.DNPTCPSlave;
using System.Xml;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using System.Xml.Xsl;
using EasyConnect.UserInterface.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.Configuration.ProtocolConfiguration;

namespace EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration
{
    /// <summary>
    /// Holds two collaborators for its whole life: the DeviceController passed in and a
    /// ProfileAndMapping form built from this instance. Most public methods forward in one line to
    /// one or the other, so the state they act on lives in those objects. The only state this class
    /// keeps itself is the oldValuesXml snapshot. The station and row dialogs are constructed with
    /// this instance as an argument.
    /// </summary>
    public class ProtocolConfigCtrlr
    {
        #region Members

        /// <summary>
        /// The dev ctrlr
        /// </summary>
        DeviceController devCtrlr;

        /// <summary>
        /// The FRM profile and mapping form object
        /// </summary>
        ProfileAndMapping frmProfileAndMapping;


        /// <summary>
        /// Holds the parameter snapshot from the latest ModifyRow call: keys are parameter Keys,
        /// values are Parameter objects built from the row's parameters. It starts as an empty
        /// Hashtable, so getOldValuesXml never returns null. Each ModifyRow call replaces the whole
        /// table rather than merging into it.
        /// </summary>
        Hashtable oldValuesXml = new Hashtable();

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolConfigCtrlr"/> class.
        /// </summary>
        /// <param name="devCtrlr">The dev ctrlr.</param>
        public ProtocolConfigCtrlr(DeviceController devCtrlr)
        {
            // The controller is stored before the form is built. The form is created once here and
            // reused by every display, refresh and auto-map method, so its contents persist
            // between calls until Reset.
            this.devCtrlr = devCtrlr ;
            frmProfileAndMapping = new ProfileAndMapping(this);
           
        }

        #endregion


        #region Methods

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            // Only the shared form is reset. The controller and the oldValuesXml snapshot from the
            // last row edit are left as they are.
            frmProfileAndMapping.Reset();
           
        }

        /// <summary>
        /// Gets the channel form.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <returns></returns>
        public Form GetChannelForm(GenericObject channel)
        {
            // The plain case: one fclsParameters grid built from the element key and its
            // Parameters table, returned without a tab container.
            fclsParameters frmDisplay = new fclsParameters(channel.Elementkey, channel.Parameters);            
            return frmDisplay;
        }

        public Form GetMeterChannelForm(GenericObject channel)
        {
            // Builds the same parameter grid as GetChannelForm, but adds a second tab. fclsTabForm
            // receives the forms in list order, so the parameter grid comes first. The
            // fclsAssociation941 form comes second and receives the whole channel object rather
            // than just its parameters.
            fclsParameters frmDisplay = new fclsParameters(channel.Elementkey, channel.Parameters);
                        
            List<Form> formList = new List<Form>();
            formList.Add(frmDisplay);
           
            fclsAssociation941 as941 = new fclsAssociation941(channel);
            formList.Add(as941);

            fclsTabForm frmTabForm = new fclsTabForm(formList);
            return frmTabForm;
        }

        /// <summary>
        /// Gets the r channel form.
        /// </summary>
        /// <param name="rChannel">The r channel.</param>
        /// <returns></returns>
        public Form GetRChannelForm(GenericObject rChannel)
        {
            // Identical to GetChannelForm; only the parameter name differs.
            fclsParameters frmDisplay = new fclsParameters(rChannel.Elementkey, rChannel.Parameters);           
            return frmDisplay;
        }

        /// <summary>
        /// Gets the T channel form.
        /// </summary>
        /// <param name="tChannel">The T channel.</param>
        /// <returns></returns>
        public Form GetTChannelForm(GenericObject tChannel)
        {
            // Also identical to GetChannelForm, so any change to how channel grids are built has
            // to be repeated in all three methods.
            fclsParameters frmDisplay = new fclsParameters(tChannel.Elementkey, tChannel.Parameters);
            return frmDisplay;
        }

        /// <summary>
        /// Gets the station form.
        /// </summary>
        /// <param name="station">The station.</param>
        /// <returns></returns>
        public Form GetStationForm(GenericObject station)
        {
            // For output elements, the display list of the CHNLNAME parameter is filled before the
            // grid is built, so the grid is created from parameters whose channel-name list is
            // already populated. The cast assumes CHNLNAME is present and holds a Parameter.
            if (station.ElementType == ElementType.Output)
            {
                Parameter chnlDisplayParam = (Parameter)station.Parameters["CHNLNAME"];
                station.FillParameterDisplayList(chnlDisplayParam);
            }
            
            // This grid is built for every station. Each tabbed branch below puts it first, and
            // the final else returns it alone, so every station form except the publisher and
            // subscriber forms starts with its parameter grid.
            fclsParameters frmDisplay = new fclsParameters(station.Elementkey, station.Parameters);

            // Branches are tried from top to bottom and the first match wins. Most compare the
            // station's ProtocolType with a key resolved through ProtocolList.getProtocol. A few
            // test the runtime class instead: IEC61850ServerSubscriberStation, C37118MasterStation
            // and C37118StreamStation. Those class tests sit above the later protocol tests, so a
            // station that would match both is handled by the class branch. This first branch, for
            // the Courier_Master key, adds only the grid and, on one converter type, a Z-LOOP tab.
            if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("Courier_Master"))
            {
                List<Form> formList = new List<Form>();

                // The Z-LOOP tab is appended only for one specific converter type, read from
                // devCtrlr.ConverterObj. On other converters this form has just the grid. Calling
                // addZloopForm may create and save a Z-LOOP child on the station as a side effect.
                formList.Add(frmDisplay);

                //#5111, #802 - start
                if (devCtrlr.ConverterObj.converterType == ConverterList.SYNC2000S6R1)
                    formList.Add(addZloopForm(station));
                //#5111, #802 - end

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }
            else if (station is Station && (((Station)station).ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master") ||
                ((Station)station).ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Master") ||
                ((Station)station).ProtocolType == ProtocolList.getProtocol("SPA_Master")))
            {
                // The Modbus_RTU_Master, Modbus_TCP_Master and SPA_Master keys share one tab set:
                // the grid, then the optional Z-LOOP tab under the same converter condition as
                // above, then a trigger tab. Tab order follows the order of the Add calls.
                List<Form> formList = new List<Form>();

                formList.Add(frmDisplay);


                //#5111, #802 - start
                if (devCtrlr.ConverterObj.converterType == ConverterList.SYNC2000S6R1)
                    formList.Add(addZloopForm(station));
                //#5111, #802 - end

                //multi poll trigger - start
                fclsTabTrigger frmMultiPollTrigger = new fclsTabTrigger(this,(Station)station);
                // fclsTabTrigger is given this controller and the station. The cast to Station is
                // safe because the is Station test in the branch condition has already passed.
                formList.Add(frmMultiPollTrigger);
                //multi poll trigger - end

                
                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }
            else if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
            {
                // Within the IEC61850_Client key, only MasterStation elements get the tabbed
                // editor: the grid, the optional Z-LOOP tab, then fclsRCBTab, fclsGCBTab and
                // fclsFileTransferTab in that order. Any other element type of this protocol gets
                // a lone tabPublisherOrSubscriberGCB form with no parameter grid. The
                // IEC61850ServerSubscriberStation branch below returns the same kind of form.
                if (station.ElementType == ElementType.MasterStation)
                {
                    List<Form> formList = new List<Form>();

                    formList.Add(frmDisplay);
                    
                    //#5111, #802 - start
                    if (devCtrlr.ConverterObj.converterType == ConverterList.SYNC2000S6R1)
                        formList.Add(addZloopForm(station));
                    //#5111, #802 - end

                    fclsRCBTab rcb = new fclsRCBTab(this, (Station)station);
                    formList.Add(rcb);

                    fclsGCBTab gcb = new fclsGCBTab(this, (Station)station);
                    formList.Add(gcb);

                    // Added for File transfer - Task #798
                    fclsFileTransferTab frmFileTransferTab = new fclsFileTransferTab(this, (Station)station);
                    formList.Add(frmFileTransferTab);
                    // Added for File transfer - Task #798

                    fclsTabForm frmTabForm = new fclsTabForm(formList);
                    return frmTabForm;
                }
                else
                {
                    //Publisher form
                    
                    return new tabPublisherOrSubscriberGCB(this, (Station)station);

                }
            }
            else if (station is IEC61850ServerSubscriberStation)
            {
                //Subscriber form
                return new tabPublisherOrSubscriberGCB(this,(Station)station);
            }
            // Added for dataset - #3117, #3187
            else if (station is C37118MasterStation)
            {
                // C37118 master stations get the grid, a dataset tab and, on some converter types,
                // an event configuration panel.
                List<Form> formList = new List<Form>();

                formList.Add(frmDisplay);
                
                // Added for dataset #3117 - start
                fclsDatasetTab frmDatasetTab = new fclsDatasetTab(this, (Station)station);

                // The dataset tab is recorded in devCtrlr.datasetTabObjCollection, keyed by
                // station. Add is used only for a station not yet present; otherwise the existing
                // entry is overwritten. Reopening a station's form therefore replaces the earlier
                // tab instead of failing on a duplicate key, and the collection always holds the
                // tab from the most recent call for that station.
                if (!devCtrlr.datasetTabObjCollection.ContainsKey((Station)station))
                {
                    devCtrlr.datasetTabObjCollection.Add((Station)station, frmDatasetTab);
                }
                else
                {
                    devCtrlr.datasetTabObjCollection[(Station)station] = frmDatasetTab;
                }

                formList.Add(frmDatasetTab);

                // The event panel is limited to the converter types listed in the condition. For
                // every other converter, the form has only the grid and the dataset tab.
                Converter co = devCtrlr.ConverterObj;
                if (co.converterType == ConverterList.SYNC3000S12R6 ||
                    co.converterType == ConverterList.SYNC3000S12R6PDC ||
                    co.converterType == ConverterList.SYNC3000S12R2F2 ||
                    co.converterType == ConverterList.SYNC4000CCG ||
                    co.converterType == ConverterList.SYNC4000PDC ||
                    co.converterType == ConverterList.SYNC4000Cloud)
                {
                    // The panel is attached to the dataset tab through setEventConfigPanel before
                    // either is placed in the tab container, and it is added as the last tab.
                    fclsEventConfigPanel frmEventConfigPanel = new fclsEventConfigPanel(this, (Station)station);
                    frmDatasetTab.setEventConfigPanel(frmEventConfigPanel);
                    formList.Add(frmEventConfigPanel);
                }
                
                // Added for dataset #3117 - end

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }
            else if (station is C37118StreamStation)
            {
                // C37118 stream stations get three tabs in this order: the grid, tabAddress and
                // tabNodeData.
                List<Form> formList = new List<Form>();

                formList.Add(frmDisplay);

                tabAddress frmAdd = new tabAddress(this, (Station)station);
                formList.Add(frmAdd);


                // Added for dataset - #3117, #3187 - start
                tabNodeData frmNode = new tabNodeData(this, (Station)station);

                // Uses the same add-or-overwrite pattern as the dataset tab, with
                // devCtrlr.outputStreamTabObjCollection. After this call, the collection holds the
                // tabNodeData instance just built for this station.
                if (!devCtrlr.outputStreamTabObjCollection.ContainsKey((Station)station))
                {
                    devCtrlr.outputStreamTabObjCollection.Add((Station)station, frmNode);
                }
                else
                {
                    devCtrlr.outputStreamTabObjCollection[(Station)station] = frmNode;
                }

                formList.Add(frmNode);
                // Added for dataset - #3117, #3187 - end
                
                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;

            }

            #region Added for MobileRALBETO. Task #1358
            else if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("RALBETO_Slave"))
            {
                // The RALBETO_Slave key gets the grid plus fclsTabRecipient. No Z-LOOP check is
                // made for this protocol.
                List<Form> formList = new List<Form>();
                formList.Add(frmDisplay);

                fclsTabRecipient frmRecipientTab = new fclsTabRecipient(this, (Station)station);
                formList.Add(frmRecipientTab);

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }
            #endregion

            #region Added for file transfer, Task #1398, #1399
            else if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("FileTransfer_Master"))
            {
                // The FileTransfer_Master key gets the grid plus fclsTabScheduledTask.
                List<Form> formList = new List<Form>();
                formList.Add(frmDisplay);

                fclsTabScheduledTask frmSchedTask = new fclsTabScheduledTask(this, (Station)station);
                formList.Add(frmSchedTask);

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }
            #endregion

            #region Added for #5730 - Support user defined information messages
            else if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("IEC_103_Master"))
            {
                // The IEC_103_Master key gets the grid, the optional Z-LOOP tab, then a
                // digital-points tab and an analog-points tab.
                List<Form> formList = new List<Form>();
                formList.Add(frmDisplay);

                //#5111, #802 - start
                if (devCtrlr.ConverterObj.converterType == ConverterList.SYNC2000S6R1)
                    formList.Add(addZloopForm(station));
                //#5111, #802 - end

                fclsAdditionalDigiPoints fadp = new fclsAdditionalDigiPoints(this, (Station)station);
                // Both point tabs are constructed before either is registered. Each is then stored
                // in its own controller collection (iec103DigitalPointTab, iec103AnalogPointTab)
                // with the same add-or-overwrite pattern used for the dataset tab, so reopening a
                // station replaces both earlier entries.
                fclsAdditionalAnalogPoints faap = new fclsAdditionalAnalogPoints(this, (Station)station);

                if (!devCtrlr.iec103DigitalPointTab.ContainsKey((Station)station))
                {
                    devCtrlr.iec103DigitalPointTab.Add((Station)station, fadp);
                }
                else
                {
                    devCtrlr.iec103DigitalPointTab[(Station)station] = fadp;
                }
                formList.Add(fadp);

                if (!devCtrlr.iec103AnalogPointTab.ContainsKey((Station)station))
                {
                    devCtrlr.iec103AnalogPointTab.Add((Station)station, faap);
                }
                else
                {
                    devCtrlr.iec103AnalogPointTab[(Station)station] = faap;
                }
                formList.Add(faap);

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }
            #endregion
            #region Added for file transfer, Task #1398, #1399
            else if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("FileTransfer_Slave"))
            {
                // The FileTransfer_Slave key gets three tabs: the grid, fclsTabSizeLimit and
                // fclsTabUserList; the last one is created inline.
                List<Form> formList = new List<Form>();
                formList.Add(frmDisplay);

                fclsTabSizeLimit frmSzLimitTab = new fclsTabSizeLimit(this, (Station)station);
                formList.Add(frmSzLimitTab);
                formList.Add(new fclsTabUserList(this, (Station)station));

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }
            #endregion
            else if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("HSB_Master"))
            {
                // The HSB_Master key gets the grid plus fclsTabInterface.
                List<Form> formList = new List<Form>();

                formList.Add(frmDisplay);

                fclsTabInterface frmInterface = new fclsTabInterface(this, (Station)station);
                formList.Add(frmInterface);

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;

            }
            else if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("DLMSSlave"))
            {

                List<Form> formList = new List<Form>();

                formList.Add(frmDisplay);

                // A DLMSSlave station with no children at all first receives one
                // DLMSSlaveAssociation built with (1, 1). It is saved through SaveElement as a new
                // element (isModify false) before the association and objects tabs are
                // constructed. A station that already has any child, of whatever type, gets
                // nothing added.
                if (station.ChildList.Count == 0)
                {
                    DLMSSlaveAssociation child = new DLMSSlaveAssociation(1, 1);
                    SaveElement(station, child, false);
                }

                fclsAssociationTab frmAssociationTab = new fclsAssociationTab(this, (Station)station);
                formList.Add(frmAssociationTab);

                fclsObjectsTab frmObjectTab = new fclsObjectsTab(this, (Station)station);
                formList.Add(frmObjectTab);

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }

            else if (station is Station && (((Station)station).ProtocolType == ProtocolList.getProtocol("DNP_TCP_Slave") ||
                ((Station)station).ProtocolType == ProtocolList.getProtocol("DNP_Serial_Slave")))
            {
                // Both DNP slave keys get the grid, an advanced configuration tab and a
                // secure-authentication tab. Each tab is backed by a child, one of ElementType
                // EVENTCONFIGRTN and one of SecureAuthentication. Each child is created and saved
                // when the station has none of that type, and otherwise found by scanning the
                // station's children.
                List<Form> formList = new List<Form>();
                formList.Add(frmDisplay);

                GenericObject tcpAdvConf = null;
                GenericObject secAuthFile = null;
                GenericObject child1 = null;
                // Each case builds the serial or TCP classes for its protocol. After the switch,
                // tcpAdvConf and secAuthFile are dereferenced, so the case that ran must set both.
                switch (((Station)station).ProtocolType)
                {
                    case "DNP_Serial_Slave":
                        if (!station.IsChildExists(ElementType.EVENTCONFIGRTN))
                        {
                            // A missing advanced configuration is created from the station and
                            // saved as a new element. SaveElement also sets its isModified flag.
                            tcpAdvConf = new DNPSerialSlaveAdvancedConfiguration(station);
                            SaveElement(station, tcpAdvConf, false);
                        }
                        else
                        {
                            // The scan has no break, so if several children carry this element
                            // type, the last one in ChildList is kept. The cast throws
                            // InvalidCastException if a matching child is not a
                            // DNPSerialSlaveAdvancedConfiguration.
                            foreach (GenericObject child in station.ChildList)
                            {
                                child1 = child;
                                if (child1.ElementType == ElementType.EVENTCONFIGRTN)
                                {
                                    tcpAdvConf = (DNPSerialSlaveAdvancedConfiguration)child1;
                                } 
                            }
                        }
                        // Follows the same create-or-find sequence for the secure-authentication
                        // child, again keeping the last match.
                        if (!station.IsChildExists(ElementType.SecureAuthentication))
                        {
                            secAuthFile = new DNPSerialSlaveSA(station);
                            SaveElement(station, secAuthFile, false);
                        }
                        else
                        {
                            foreach (GenericObject child in station.ChildList)
                            {
                                child1 = child;
                                if (child1.ElementType == ElementType.SecureAuthentication)
                                {
                                    secAuthFile = (DNPSerialSlaveSA)child1;
                                }
                            }
                        }
                        break;


                    case "DNP_TCP_Slave":
                        tcpAdvConf = null;
                        // Like the serial case, the TCP slave creates the advanced configuration
                        // when the station has no child of that type, and otherwise reuses the
                        // existing one.
                        if (!station.IsChildExists(ElementType.EVENTCONFIGRTN))
                        {
                            // Created from the station and saved as a new element, as in the
                            // serial case.
                            tcpAdvConf = new DNPTCPSlaveAdvancedConfiguration(station);
                            SaveElement(station, tcpAdvConf, false);
                        }
                        else
                        {
                            foreach (GenericObject child in station.ChildList)
                            {
                                child1 = child;
                                if (child1.ElementType == ElementType.EVENTCONFIGRTN)
                                {
                                    tcpAdvConf = (DNPTCPSlaveAdvancedConfiguration)child1;
                                }
                            }
                        }
                        // The TCP secure-authentication child follows the same create-or-find
                        // steps. A matching child must be a DNPTCPSlaveSA or the cast throws.
                        if (!station.IsChildExists(ElementType.SecureAuthentication))
                        {
                            secAuthFile = new DNPTCPSlaveSA(station);
                            SaveElement(station, secAuthFile, false);
                        }
                        else
                        {
                            foreach (GenericObject child in station.ChildList)
                            {
                                child1 = child;
                                if (child1.ElementType == ElementType.SecureAuthentication)
                                {
                                    secAuthFile = (DNPTCPSlaveSA)child1;
                                }
                            }
                        }
                        break;
                }


                // The advanced configuration reuses the generic parameter grid. Its caption is
                // changed after the form is added to the list. The change still takes effect
                // because the list holds a reference and the tab container is only built at the
                // end of the branch.
                fclsParameters frmTCPADVConf = new fclsParameters(tcpAdvConf.Elementkey, tcpAdvConf.Parameters);
                formList.Add(frmTCPADVConf);
                frmTCPADVConf.Text = "ADVANCED CONFIGURATION";
                               
                // One tab class serves both DNP keys. Alongside the secure-authentication child
                // found or created above, it receives the protocol type string and the device
                // controller directly.
                tabDNPSlaveSA frmSecureAuth = new tabDNPSlaveSA(this, (Station)station, secAuthFile, ((Station)station).ProtocolType, devCtrlr);
                formList.Add(frmSecureAuth);

                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;
            }
            else if (station is Station && ((Station)station).ProtocolType == ProtocolList.getProtocol("IEC_104_Slave"))
            {
                List<Form> formList = new List<Form>();
                formList.Add(frmDisplay);

                GenericObject tcpAdvConf = null;

                // The advanced configuration is created when the station has no child of type
                // EVENTCONFIGRTN, and otherwise the existing one is reused.
                if (!station.IsChildExists(ElementType.EVENTCONFIGRTN))
                {

                     tcpAdvConf = new IEC104SlaveAdvancedConfiguration(station);
                    SaveElement(station, tcpAdvConf, false);
                }
                else
                {
                    // Without a break, the last EVENTCONFIGRTN child wins. A match that is not an
                    // IEC104SlaveAdvancedConfiguration makes the cast throw.
                    foreach (GenericObject child in station.ChildList)
                    {
                        if (child.ElementType == ElementType.EVENTCONFIGRTN)
                        {
                           tcpAdvConf = (IEC104SlaveAdvancedConfiguration)child;
                        } 
                    }
                }

                // Reuses the generic grid as in the DNP branch, with only the caption changed.
                // This branch has no secure-authentication tab.
                fclsParameters frmTCPADVConf = new fclsParameters(tcpAdvConf.Elementkey, tcpAdvConf.Parameters);
                formList.Add(frmTCPADVConf);
                frmTCPADVConf.Text = "ADVANCED CONFIGURATION";
                                
                fclsTabForm frmTabForm = new fclsTabForm(formList);
                return frmTabForm;

            }
            else
            {
                // Every station that no branch claims gets the bare parameter grid, returned as is
                // rather than inside a fclsTabForm.
                return frmDisplay;
            }
        }

        /// <summary>
        /// Finds or creates the station's Z-LOOP child and returns a parameter grid for it,
        /// captioned Z-LOOP Impedance. The search takes the first child whose ElementType is ZLOOP.
        /// When none exists, a zLoopParameters element is built from the station and the device
        /// controller and saved as a new child, so merely opening a station's form can change the
        /// configuration.
        /// </summary>
        private fclsParameters addZloopForm(GenericObject station)
        {
            // #802 - start
            GenericObject zloop = null;
            bool foundZloop = false;

            if (station.ChildList.Count > 0)
            {
                for (int i = 0; i < station.ChildList.Count; i++)
                {
                    if (station.ChildList[i].ElementType == ElementType.ZLOOP)
                    {
                        zloop = station.ChildList[i];
                        foundZloop = true;
                        // Stopping at the first match means that only the earliest ZLOOP child in
                        // ChildList is ever edited here.
                        break;
                    }
                }
            }

            if (!foundZloop)
            {
                // If z-loop does not exist, create it
                zloop = new zLoopParameters(station, this.devCtrlr);
                SaveElement(station, zloop, false);
            }

            fclsParameters frmZLoop = new fclsParameters(zloop.Elementkey, zloop.Parameters);

            frmZLoop.Text = "Z-LOOP Impedance";

            return frmZLoop;
        }

        /// <summary>
        /// Gets the profile and mapping form.
        /// </summary>
        /// <param name="station">The station.</param>
        /// <param name="isProfile">if set to <c>true</c> [is profile].</param>
        /// <returns></returns>
        public Form GetProfileAndMappingForm(Station station, bool isProfile)
        {
            // The master and slave lists are refilled on every call before the station is shown,
            // so stations added since the last call appear. The same shared form instance is
            // returned each time; isProfile only chooses between the profile and mapping views.
            frmProfileAndMapping.FillMasterAndSlaveList();

            if (isProfile)
            {
                frmProfileAndMapping.DisplayProfile(station);
            }
            else
            {
                frmProfileAndMapping.DisplayMapping(station);
            }
            return frmProfileAndMapping;
        }

        /// <summary>
        /// Shows the add row form.
        /// </summary>
        /// <param name="station">The station.</param>
        public void ShowAddRowForm(Station station)
        {
            // Picks the add-row dialog by protocol and shows it modally. IEC61850_Client counts
            // only on a MasterStation and IEC61850_Server only on a SlaveStation; those two share
            // fclsIEC61850ClientRow. Most dialogs get this controller and the station.
            // LogicInterface_Master also gets devCtrlr. LogicEngineMaster and the fallback
            // fclsAddRow get only the station's element key.
            if ((station.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") && station.ElementType == ElementType.MasterStation) ||
                      (station.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && station.ElementType == ElementType.SlaveStation))
            {
                fclsIEC61850ClientRow frmIec61850client = new fclsIEC61850ClientRow(this, station);
                frmIec61850client.ShowDialog();

            }
            else if (station.ProtocolType == ProtocolList.getProtocol("C_37118_Master"))
            {
                fclsC37118MasterRow frmC37118Master = new fclsC37118MasterRow(this, station);
                frmC37118Master.ShowDialog();
            }
            else if (station.ProtocolType == ProtocolList.getProtocol("SEL_Master"))
            {
                fclsSELMasterRow frmSELMasterRow = new fclsSELMasterRow(this, station);
                frmSELMasterRow.ShowDialog();
            }
            else if (station.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
            {
                fclsICCPPeerRow frmICCPPeerRow = new fclsICCPPeerRow(this, station);
                frmICCPPeerRow.ShowDialog();
            }
            else if (station.ProtocolType == ProtocolList.getProtocol("IOBoard_Master"))
            {
                fclsIOBoardMasterRow frmIOBoardMasterRow = new fclsIOBoardMasterRow(this, station);
                frmIOBoardMasterRow.ShowDialog();
            }
            else if (station.ProtocolType == ProtocolList.getProtocol("Selbevio_Modbus_Master"))
            {
                fclsSelbevioModbusMasterRow frmSelbevioModbusMasterRow = new fclsSelbevioModbusMasterRow(this, station);
                frmSelbevioModbusMasterRow.ShowDialog();
            }
            else if (station.ProtocolType == ProtocolList.getProtocol("LogicInterface_Master"))
            {
                fclsLogicInterfaceMasterRow frmLogicInterfaceMasterRow = new fclsLogicInterfaceMasterRow(this, station, devCtrlr);
                frmLogicInterfaceMasterRow.ShowDialog();
            }
            ////Added for Task #3856
            else if (station.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster"))
            {
                fclsLogicEngineMasterRow frmLogicEngineMasterRow = new fclsLogicEngineMasterRow(this, station.Elementkey);
                frmLogicEngineMasterRow.ShowDialog();
            }
            else
            {
                fclsAddRow frmAddRow = new fclsAddRow(this,station.Elementkey);
                frmAddRow.ShowDialog();
            }
        }


        public void ShowMappRowForm(Row mapFrom, Station station,bool isFirstProfileRow,bool isLastProfileRow)
        {
            // Mapping counterpart of ShowAddRowForm, with fewer special cases: the same IEC61850
            // client/server rule, the C37118 master and ICCP peer dialogs, a guarded DLMSSlave
            // case, and fclsMapRow for everything else. The source row and the first/last flags
            // are handed to the chosen dialog unchanged.
            if ((station.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") && station.ElementType == ElementType.MasterStation) ||
                      (station.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && station.ElementType == ElementType.SlaveStation))
            {
                fclsIEC61850ClientRow frmIec61850client = new fclsIEC61850ClientRow(this, mapFrom, station, isFirstProfileRow,isLastProfileRow);
                frmIec61850client.ShowDialog();
            }
            else if (station.ProtocolType == ProtocolList.getProtocol("C_37118_Master"))
            {
                fclsC37118MasterRow frmC37118Master = new fclsC37118MasterRow(this, mapFrom, station, isFirstProfileRow, isLastProfileRow);
                frmC37118Master.ShowDialog();
            }
            else if (station.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
            {
                fclsICCPPeerRow frmICCPPeerRow = new fclsICCPPeerRow(this, mapFrom, station, isFirstProfileRow, isLastProfileRow);
                frmICCPPeerRow.ShowDialog();
            }
            #region Task #5723 - DLMS Check whether object exists before mapping
            else if (station.ProtocolType == ProtocolList.getProtocol("DLMSSlave"))
            {
                // DLMSSlave mapping is refused until the station has at least one child of
                // ElementType.Object; in that case an information message naming the protocol and
                // station is shown instead. With an empty child list the loop never sets
                // hasObjectChild, so the message appears either way.
                bool hasObjectChild = false;
                foreach (GenericObject obj in station.ChildList)
                {
                    if (obj.ElementType == ElementType.Object)
                    {
                        hasObjectChild = true;
                        break;
                    }
                }
                if (station.ChildList.Count == 0 || !hasObjectChild)
                    MessageBox.Show(Resource.pleaseaddanobjectin + " " + station.ProtocolName + " " + station.Name + ".", Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                {
                    fclsMapRow frmMapRow = new fclsMapRow(this, mapFrom, station, isFirstProfileRow, isLastProfileRow);
                    frmMapRow.ShowDialog();
                }
            }
            #endregion
            else
            {
                fclsMapRow frmMapRow = new fclsMapRow(this, mapFrom, station, isFirstProfileRow, isLastProfileRow);
                frmMapRow.ShowDialog();
            }
            

        }
        /// <summary>
        /// Creates the new profile row.
        /// </summary>
        /// <param name="stationKey">The station key.</param>
        /// <param name="isDiagPoint">if set to <c>true</c> [is diag point].</param>
        /// <returns></returns>
        public Row CreateNewProfileRow(string stationKey,bool isDiagPoint)
        {
            // Profile and mapped row creation, overlap checks, user-number checks and point-count
            // checks are forwarded to the controller with their arguments unchanged. This class
            // adds no checks of its own to them.
            return this.devCtrlr.CreateNewProfileRow(stationKey, isDiagPoint);
        }

        /// <summary>
        /// create proflie row for iec61850 dependent parameters.
        /// </summary>
        /// <param name="stationKey"></param>
        /// <returns></returns>
        public Row CreateDependentProfileRow(string stationKey, bool isDiagPoint)
        {
            return this.devCtrlr.CreateDependentProfileRow(stationKey, isDiagPoint);
        }
        public Row CreateNewMappedRow(string rowKey, string stationKey)
        {
            return devCtrlr.CreateNewMappedRow(rowKey,stationKey);
        }

        /// <summary>
        /// Determines whether [is row overlapped] [the specified station key].
        /// </summary>
        /// <param name="stationKey">The station key.</param>
        /// <param name="row">The row.</param>
        /// <param name="overlapWith">The overlap with.</param>
        /// <returns>
        /// 	<c>true</c> if [is row overlapped] [the specified station key]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsRowOverlapped(string stationKey,Row row,out Row overlapWith)
        {
            // The overlapping row, if any, comes back from the controller through the out
            // parameter.
            return devCtrlr.IsRowOverlapped(stationKey, row, out overlapWith);
        }

        /// <summary>
        /// Determines whether [is user num exists] [the specified secure user].
        /// </summary>
        /// <param name="secureUser">The secure user.</param>
        /// <returns>
        /// 	<c>true</c> if [is user num exists] [the specified secure user]; otherwise, <c>false</c>.
        /// </returns>
        public bool isUserNumExists(GenericObject secureUser)
        {
            return devCtrlr.isSecureUserNumExists(secureUser);
        }

        public bool IsNoOfPointsExceedsInMapping(string stationKey, Row mappedRow, string rowKey)
        {
            return devCtrlr.IsNoOfPointsExceedsInMapping(stationKey, mappedRow, rowKey);
        }

        /// <summary>
        /// Saves the profile row.
        /// </summary>
        /// <param name="stationKey">The station key.</param>
        /// <param name="profileRow">The profile row.</param>
        /// <param name="isModify">if set to <c>true</c> [is modify].</param>
        public void SaveProfileRow(string stationKey, Row profileRow, bool isModify)
        {
           
            // The controller saves first. Only for a new row (isModify false) is the shared
            // refreshDGVRows flag raised and the row appended to the shared grid. In both cases
            // the row is flagged as modified, after the controller call.
            devCtrlr.SaveProfileRow(stationKey, profileRow, isModify);
            if (!isModify)
            {
                //#4844 - Refresh event and alarm DGV rows
                EventAlarmConstants.refreshDGVRows = true;
                frmProfileAndMapping.AddProfileRow(profileRow, true);
            }
            profileRow.isModified = true;
        }

        public void SaveMappedRow(string stationKey, Row newMappedRow, string rowKey, bool isModify)
        {
            // Follows the same save-then-append order as SaveProfileRow, but neither the refresh
            // flag nor the row's isModified flag is touched here.
            devCtrlr.SaveMappedRow(stationKey, newMappedRow, rowKey, isModify);
            if (!isModify)
            {
                frmProfileAndMapping.AddMappedRow(newMappedRow, true);
            }
        }

        /// <summary>
        /// Saves the mapped row_6185 dc.
        /// </summary>
        /// <param name="stationKey">The station key.</param>
        /// <param name="newMappedRow">The new mapped row.</param>
        /// <param name="rowKey">The row key.</param>
        /// <param name="isModify">if set to <c>true</c> [is modify].</param>
        public void SaveMappedRow_61850DCW(string stationKey, Row newMappedRow, string rowKey, bool isModify)
        {
            // Routes the save to the controller's SaveMappedRow_61850DCW, then appends new rows to
            // the grid exactly as SaveMappedRow does.
            devCtrlr.SaveMappedRow_61850DCW(stationKey, newMappedRow, rowKey, isModify);
            if (!isModify)
            {
                frmProfileAndMapping.AddMappedRow(newMappedRow, true);
            }
        }

        public void Save61850ProfileRow(string stationKey, Row profileRow, bool isModify)
        {
            // These two 61850 saves only forward to the controller. Unlike the other save methods,
            // they never add the row to the shared grid.
            devCtrlr.Save61850ProfileRow(stationKey, profileRow, isModify);      
        }

        public void Save61850MappedRow(string stationKey, Row newMappedRow, string rowKey, bool isModify)
        {
            devCtrlr.Save61850MappedRow(stationKey, newMappedRow, rowKey, isModify);        
        }

        public bool ModifyRow(Row row,bool isProfile)
        {
            // Snapshot step: a new Parameter is built from each current parameter and stored under
            // its Key. Hashtable.Add throws ArgumentException if two parameters share a key. The
            // new objects, not the live ones, are stored, and the cancel path below compares the
            // live values against them.
            Hashtable htParameters = new Hashtable();
            // The row number is captured before editing, so the OK path can pass the pre-edit
            // number to the event/alarm and logic-interface updates. This matters when the editor
            // renumbers the row.
            long rowNumber = row.RowNumber;
            foreach (Parameter param in row.Parameters.Values)
            {
                Parameter oldValue = param;
                Parameter newValue = new Parameter(oldValue);
                htParameters.Add(newValue.Key, newValue);
            }
            // The snapshot is published before any editor opens, so getOldValuesXml returns this
            // row's pre-edit values for the whole time the dialog is shown.
            oldValuesXml = htParameters;
            
            // This is a placeholder; every branch below replaces it, so the dialog shown is always
            // one of the specialised editors.
            Form frmDisplay = new Form();
            if(row is IEC61850ClientRow || row is IEC61850ServerRow)
            {
                // For IEC61850 rows, the current OFFSET is kept in prevOffset before editing.
                // Convert.ToInt32 throws FormatException if the stored text is not an integer. The
                // same step runs for ICCP rows and for rows edited in the generic mapping dialog,
                // but not in the other branches.
                if (row.Parameters.Contains("OFFSET"))
                {
                    row.prevOffset = Convert.ToInt32(((Parameter)row.Parameters["OFFSET"]).XmlInnerText);
                }
                // IEC61850 client profile rows go to the generic fclsAddRow dialog if their
                // rowType is one of the listed values or if IsDiagPoint or IsDRtrigger is set. All
                // other IEC61850 rows use fclsIEC61850ClientRow, which receives !isProfile as its
                // flag.
                if (row is IEC61850ClientRow && row.IsProfileRow && (row.rowType == RowType.SENDREQSTCNTR ||row.rowType == RowType.TRANSMITCOUNTER ||  row.rowType == RowType.FAILEDRESPONSECNTR || row.rowType == RowType.FAILEDCOUNTER || row.rowType == RowType.DISTRBNCEPOINT || row.IsDiagPoint || row.IsDRtrigger))
                {
                    frmDisplay = new fclsAddRow(this, row.Parent.Elementkey, row);
                }
                else
                    frmDisplay = new fclsIEC61850ClientRow(this,row,!(isProfile));
            }
           else if(row is ICCPPeerClientRow|| row is ICCPPeerServerRow)
            {
                if (row.Parameters.Contains("OFFSET"))
                {
                    row.prevOffset = Convert.ToInt32(((Parameter)row.Parameters["OFFSET"]).XmlInnerText);
                }
                // ICCP diagnostic profile rows go to the generic add-row dialog. Every other ICCP
                // row, profile or mapped, opens in fclsICCPPeerRow.
                if (row.IsProfileRow && row.IsDiagPoint)
                {
                    frmDisplay = new fclsAddRow(this, row.Parent.Elementkey, row);
                }
                else
                frmDisplay = new fclsICCPPeerRow(this, row, !(isProfile));
            }
            else if (row is IOBoardMasterRow && isProfile)
            {
                // IO board rows take this branch only for profile edits; a mapped IO board row
                // falls through to the final mapping branch. Diagnostic points again use the
                // generic dialog.
                if (row.IsProfileRow && row.IsDiagPoint)
                {
                    frmDisplay = new fclsAddRow(this, row.Parent.Elementkey, row);
                }
                else
                   frmDisplay = new fclsIOBoardMasterRow(this, row, (Station)row.Parent, !(isProfile));
            }
            else if (row is SelbevioModbusMasterRow && isProfile)
            {
                // SelbevioModbusMasterRow rows follow the same profile-only rule. The specialised
                // dialog gets the parent cast to Station.
                if (row.IsProfileRow && row.IsDiagPoint)
                {
                    frmDisplay = new fclsAddRow(this, row.Parent.Elementkey, row);
                }
                else 
                    frmDisplay = new fclsSelbevioModbusMasterRow(this, row, (Station)row.Parent);
            }
            else if (row is LogicInterfaceMasterRow)
            {
                // Logic interface and logic engine rows use their own dialogs, whether the edit is
                // a profile edit or a mapping edit.
                frmDisplay = new fclsLogicInterfaceMasterRow(this, row, devCtrlr);
            }
            ////Added for Task #3856
            else if (row is LogicEngineMasterRow)
            {
                frmDisplay = new fclsLogicEngineMasterRow(this, row.Parent.Elementkey, row);
            }
            else if (isProfile)
            {
                // Any remaining profile row uses the generic add-row dialog, given the parent's
                // element key and the row.
                frmDisplay = new fclsAddRow(this, row.Parent.Elementkey, row);
            }
            else
            {
                if (row.Parameters.Contains("OFFSET"))
                {
                    row.prevOffset = Convert.ToInt32(((Parameter)row.Parameters["OFFSET"]).XmlInnerText);
                }
                // Any remaining mapped row opens in fclsMapRow. Its parent must be a Station or
                // the cast throws.
                frmDisplay = new fclsMapRow(this, (Station)row.Parent, row);
            }

            // On OK, profile edits also update the event and alarm entries and the logic interface
            // rows, both using the pre-edit row number. Mapping edits need nothing further. The
            // method returns true.
            if(frmDisplay.ShowDialog() == DialogResult.OK)
            {
                //#4844 - Event Alarm Database modify
                if (isProfile)
                {
                    modifyEventandAlarmDB(htParameters, row, rowNumber);

                    //Bug Fix #5744 - logical engine deletion issue
                    deleteLogicInterfaceRows(row.Elementkey, false, rowNumber);
                }

                return true;
            }
            else
            {
                // Cancel path: each live parameter is compared with its snapshot and restored
                // where either the XML text or the cell value differs. Example: OFFSET held 10,
                // the dialog changed it to 12, then the user cancelled. The snapshot still says
                // 10, the texts differ, and ModifyParameter is called with 10.
                Parameter oldValue;
                Parameter newValue;
                List<Parameter> changedValues;
                string oldXmlValue;
                string oldCellValue;

                foreach (Parameter param in row.Parameters.Values)
                {
                    oldValue = param;
                    changedValues = new List<Parameter>();

                    // The lookup relies on the row still having the same parameter keys as when
                    // the snapshot was taken. The result is cast and dereferenced without a null
                    // check.
                    oldXmlValue =  ((Parameter)htParameters[oldValue.Key]).XmlInnerText;
                    oldCellValue = ((Parameter)htParameters[oldValue.Key]).CellValue;


                    if (oldValue.XmlInnerText != oldXmlValue || oldValue.CellValue != oldCellValue)
                    {
                        // The value is restored through row.ModifyParameter with
                        // UpdateType.MODIFY. The changed-values list that call reports is
                        // discarded.
                        row.ModifyParameter(oldValue, oldXmlValue, out changedValues, UpdateType.MODIFY);
                    }
                }

                // After restoring, the row is saved back under its parent: profile rows by row
                // number, mapped rows also with their MapFrom source row. The method then returns
                // false.
                if (isProfile)
                    row.Save(row.Parent, row.RowNumber, true);
                else
                    row.Save(row.Parent, row.MapFrom, row.RowNumber, true);

                return false;
            }
        }

        public bool ModifyMultipleRows(List<Row> profileRowList, int type)
        {
            fclsModifyRows frm = new fclsModifyRows(this, profileRowList, type);
            return true;
        }
        public bool ModifyMultipleSchedule(List<Task> scheduleList)
        {
            bool flag = true;
            fclsModifySchedule frm = new fclsModifySchedule(this, scheduleList);
            if (frm.DialogResult != DialogResult.OK)
                flag = false;
            return flag;

        }

        //#4844 - modify event and alarm DB
        public void modifyEventandAlarmDB(Hashtable oldParameters, Row row, long oldRowNumber)
        {
            // Updates event and alarm entries after a profile row edit by comparing the pre-edit
            // snapshot with the row's live parameters. A missing NPOINTS parameter counts as one
            // point on either side.
            Hashtable newParameters = row.Parameters;
            Parameter npOldPointsParam = (Parameter)oldParameters["NPOINTS"];
            Parameter npNewPointsParam = (Parameter)newParameters["NPOINTS"];
            int numberOfOldPoints = 1;
            int numberOfNewPoints = 1;

            if (npOldPointsParam != null)
                numberOfOldPoints = Convert.ToInt32(npOldPointsParam.XmlInnerText);
            if (npNewPointsParam != null)
                numberOfNewPoints = Convert.ToInt32(npNewPointsParam.XmlInnerText);


            // Edited to support backward compatibility for 'GPC'
            Parameter gpcOldPointsParam = (Parameter)oldParameters["GPC"];
            // GPC is looked up first under GPC and then under Gpc, in both the old and the new
            // table. One of the two keys must exist in each, because the comparison below reads
            // XmlInnerText without a null check.
            if (gpcOldPointsParam == null)
                gpcOldPointsParam = (Parameter)oldParameters["Gpc"];

            Parameter gpcNewPointsParam = (Parameter)newParameters["GPC"];
            if (gpcNewPointsParam == null)
                gpcNewPointsParam = (Parameter)newParameters["Gpc"];

            
            /* If no of points or row number have been modified - This is done to resize the 
             * number of points corresponding to the row in the Event And Alarm List */
            if ((numberOfNewPoints != numberOfOldPoints) || row.RowNumber != oldRowNumber)
            {
                // A point-count change or a renumbered row triggers an NPOINTS_MISMATCH update,
                // using the old count and the old row number. Example: NPOINTS went from 4 to 6 on
                // row 12, so the entry is modified with count 4 and row 12.
                devCtrlr.ModifyEventAndAlarmEntry(row, numberOfOldPoints, oldRowNumber, EventAlarmConstants.ErrorNumber.NPOINTS_MISMATCH);
            }

            //2. Compare alias GPC
            if (Convert.ToInt32(gpcOldPointsParam.XmlInnerText) != Convert.ToInt32(gpcNewPointsParam.XmlInnerText))
            {
                // The GPC values are compared as integers, so 05 and 5 count as equal. When they
                // differ, an information message is shown first, and then the GPCNO_MISMATCH
                // update runs.
                MessageBox.Show(Resource.theconfiguredeventsandalarmspointswillbedeletedforthemodifiedrowpleasereconfigure,
                                Resource.modifyrow,MessageBoxButtons.OK,MessageBoxIcon.Information);

                devCtrlr.ModifyEventAndAlarmEntry(row, numberOfOldPoints, oldRowNumber, EventAlarmConstants.ErrorNumber.GPCNO_MISMATCH);
            }

            //Refresh alias name list
            devCtrlr.ModifyEventAndAlarmEntry(row, numberOfOldPoints, oldRowNumber, EventAlarmConstants.ErrorNumber.ALIASNAME_MISMATCH);

            // The alias-name update runs on every call, even when nothing else changed. The shared
            // refreshDGVRows flag is raised after all the updates.
            EventAlarmConstants.refreshDGVRows = true;

      
        }

        public Hashtable getOldValuesXml()
        {
            // Returns the snapshot held in oldValuesXml. Until ModifyRow first runs, this is the
            // empty initial table; afterwards it is the table from the latest call, even after
            // that edit has finished.
            return oldValuesXml;
        }

        public List<Row> GetLogicRowsContains(string elementKey)
        {
            // Logic-row lookups and delete permission checks are forwarded to the controller
            // unchanged.
            return devCtrlr.GetLogicRowsContains(elementKey);
        }
        public bool CanDelete(string elementKey)
        {
            return devCtrlr.CanDelete(elementKey);
        }
        // Added for Task #957
        public bool CanDeleteRow(string elementKey,bool isDelete)
        {
            return devCtrlr.CanDeleteRow(elementKey, isDelete);
        }

        /// <summary>
        /// Deletes the element.
        /// </summary>
        /// <param name="elementKey">The element key.</param>
        public void DeleteElement(string elementKey)
        {
            //#4844 - Refresh event and alarm DGV rows
            EventAlarmConstants.refreshDGVRows = true;
            // The refresh flag is raised before the controller deletes, so it stays set even if
            // the deletion throws.
            devCtrlr.DeleteElement(elementKey);
        }

        /// <summary>
        /// Modifies the parameter.
        /// </summary>
        /// <param name="elementKey">The element key.</param>
        /// <param name="param">The param.</param>
        /// <param name="newXmlValue">The new XML value.</param>
        /// <param name="changedParamList">The changed param list.</param>
        /// <param name="updateType">Type of the update.</param>
        /// <returns></returns>
        public bool ModifyParameter(string elementKey, Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType updateType)
        {
            // Parameter edits by key are forwarded as is. The out list filled by the controller
            // comes straight back to the caller.
            return devCtrlr.ModifyParameter(elementKey, param, newXmlValue, out changedParamList, updateType);
        }

        /// <summary>
        /// Gets all stations.
        /// </summary>
        /// <returns></returns>
        public List<Station> GetAllStations()
        {
            return devCtrlr.GetAllStations();
        }

        /// <summary>
        /// Gets the profile row for mapping.
        /// </summary>
        /// <param name="isNext">if set to <c>true</c> [is next].</param>
        /// <param name="isFirstProfileRow">if set to <c>true</c> [is first profile row].</param>
        /// <param name="isLastProfileRow">if set to <c>true</c> [is last profile row].</param>
        /// <returns></returns>
        public Row GetProfileRowForMapping(bool isNext,out bool isFirstProfileRow,out bool isLastProfileRow)
        {
            // Stepping through profile rows for mapping is handled by the shared form, and the
            // first and last flags come from it.
            return frmProfileAndMapping.GetProfileRowForMapping(isNext, out isFirstProfileRow, out isLastProfileRow);
        }

        /// <summary>
        /// Creates the element.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="elementType">Type of the element.</param>
        /// <returns></returns>
        public GenericObject CreateElement(GenericObject parent, ElementType elementType)
        {
            return devCtrlr.CreateElement(parent, elementType);
        }

        /// <summary>
        /// Saves the element.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="genObj">The gen obj.</param>
        /// <param name="isModify">if set to <c>true</c> [is modify].</param>
        public void SaveElement(GenericObject parent, GenericObject genObj, bool isModify)
        {
            // After the controller stores the element, it is flagged as modified here. Every
            // element saved through this method carries the flag, whether it was new or edited,
            // including the children that GetStationForm and addZloopForm create on the fly.
            devCtrlr.SaveElement(parent, genObj, isModify);
            genObj.isModified = true;
        }

        public void ModifyElement(GenericObject genObj, string oldValue)
        {
            devCtrlr.ModifyElement(genObj, oldValue);
        }
        /// <summary>
        /// Retrieves the profile.
        /// </summary>
        /// <param name="genObj">The gen obj.</param>
        public void RetrieveProfile(GenericObject genObj)
        {
            // Retrieves a configuration file for a C37118 master or SEL master station and records
            // its name in the station's file parameter. changedParam stays null unless a retrieval
            // dialog returns OK, and in that case nothing is written.
            Parameter changedParam = null;
            string retrieveFile = string.Empty;

            if (genObj.ElementType == ElementType.MasterStation &&
                genObj.ProtocolType == ProtocolList.getProtocol("C_37118_Master"))
            {
                C37118MasterStation c37118MasterStation = (C37118MasterStation)genObj;
                Parameter configfileParameter = (Parameter)c37118MasterStation.Parameters["FILENAME"];

                fclsRetrieveC37118Profile frmRetrieveProfileC37118;


                // With no file configured yet, the retrieval dialog opens straight away. Otherwise
                // a Yes/No confirmation is shown first, and answering No ends the C37118 part
                // without changes.
                if (configfileParameter.CellValue == string.Empty)
                {
                    frmRetrieveProfileC37118 = new fclsRetrieveC37118Profile(this, (C37118MasterStation)genObj);

                    if (frmRetrieveProfileC37118.ShowDialog() == DialogResult.OK)
                    {
                        retrieveFile = Path.GetFileName(frmRetrieveProfileC37118.RetreivedFile);
                        changedParam = (Parameter)genObj.Parameters[C37118MasterStation.P_FILENAME];
                    }
                   
                }
                else
                {
                    if (MessageBox.Show(Resource.retrievinganewconfigurationfilemayrequirereconfigurationofexistingprofilepoints +
                                        "\n" + Resource.doyouwanttocontinue, Resource.file, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        frmRetrieveProfileC37118 = new fclsRetrieveC37118Profile(this, (C37118MasterStation)genObj);

                        if (frmRetrieveProfileC37118.ShowDialog() == DialogResult.OK)
                        {
                            retrieveFile = Path.GetFileName(frmRetrieveProfileC37118.RetreivedFile);
                            changedParam = (Parameter)genObj.Parameters[C37118MasterStation.P_FILENAME];
                        }
                    }
                }


            }
            // This is an independent test rather than an else branch. It sets changedParam and
            // retrieveFile only when the SEL dialog returns OK.
            if (genObj is SELMasterStation)
            {
                fclsRetrieveSELDatafile frmRetrieveProfileSEL = new fclsRetrieveSELDatafile(this, (SELMasterStation)genObj);
                if (frmRetrieveProfileSEL.ShowDialog() == DialogResult.OK)
                {
                    retrieveFile = Path.GetFileName(frmRetrieveProfileSEL.RetreivedFile);
                    changedParam = (Parameter)genObj.Parameters[SELMasterStation.P_DATAFILE];
                }
            }

            if (changedParam != null && !string.IsNullOrEmpty(retrieveFile))
            {
                // Calling GetFileName again leaves an already bare name unchanged, so unit1.cfg
                // stays unit1.cfg.
                retrieveFile = Path.GetFileName(retrieveFile);
                List<Parameter> changedParameters = new List<Parameter>();
                // The controller updates the parameter and reports any other parameters it
                // changed. changedParam is then appended, so the refresh below always includes it.
                devCtrlr.ModifyParameter(genObj.Elementkey, changedParam, retrieveFile, out changedParameters, UpdateType.MODIFY);

                //Added for Task #1764
                changedParameters.Add(changedParam);

                // Every visible fclsParameters window among Application.OpenForms is refreshed
                // with the element key and the list; hidden ones are skipped.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }
            }
        }

        /// <summary>
        /// Imports the files.
        /// </summary>
        /// <param name="genObj">The gen obj.</param>
        public void ImportFiles(GenericObject genObj, List<FileType> fileTypeList)
        {
            // Lets the user pick an SCL file for an IEC61850 client station or server channel,
            // copies it into the object's SCL directory, and stores its file name in the SCL
            // parameter. Any other object returns before a dialog is shown.
            string srcPath = string.Empty;
            string destPath = string.Empty;
            string fileName = string.Empty;
            // Added for Task #187
            string strDirPath = string.Empty;           
            Parameter changedParam = null;
            //Added For Task #187
            OpenFileDialog ofd = new OpenFileDialog();
            if (genObj is IEC61850ClientStation)
            {
                changedParam = (Parameter)genObj.Parameters[IEC61850ClientStation.P_SCLNAME];
                strDirPath = ((IEC61850ClientStation)genObj).SCLFileDir;
                string filterString = string.Empty;
                // The filter is built from the list in its order. Example: [ICDFile, SCDFile]
                // gives ICD Files(*.icd)|*.icd|SCD Files(*.scd)|*.scd|, and the trailing bar is
                // then trimmed. An empty list yields an empty filter, and a duplicated type adds
                // its pair twice.
                foreach (FileType type in fileTypeList)
                {
                    if (type == FileType.ICDFile)
                        filterString += "ICD Files(*.icd)|*.icd|";
                    if (type == FileType.SCDFile)
                        filterString += "SCD Files(*.scd)|*.scd|";
                    if (type == FileType.CIDFile)
                        filterString += "CID Files(*.cid)|*.cid|";
                    if (type == FileType.IIDFile)
                        filterString += "IID Files(*.iid)|*.iid|";
                }
                ofd.Filter = filterString.TrimEnd('|');
            }
            else if (genObj is IEC61850ServerChannel)
            {
                strDirPath = ((IEC61850ServerChannel)genObj).SCLFileDir;
                changedParam = (Parameter)genObj.Parameters[IEC61850ServerChannel.P_SCLFILE];
                string filterString = string.Empty;
                // Builds the filter the same way as for the client station.
                foreach (FileType type in fileTypeList)
                {
                    if (type == FileType.ICDFile)
                        filterString += "ICD Files(*.icd)|*.icd|";
                     if (type == FileType.SCDFile)
                        filterString += "SCD Files(*.scd)|*.scd|";
                     if (type == FileType.CIDFile)
                        filterString += "CID Files(*.cid)|*.cid|";
                    if (type == FileType.IIDFile)
                        filterString += "IID Files(*.iid)|*.iid|";
                }
                ofd.Filter = filterString.TrimEnd('|');
            }
            
            else
            {
                return;
            }

            // The file dialog opens only when the SCL parameter was found and the directory is
            // known. Otherwise srcPath stays empty and the steps below do nothing.
            if (changedParam != null && !string.IsNullOrEmpty(strDirPath))
            {
                ofd.Title = changedParam.HeaderText;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    srcPath = ofd.FileName;
                    fileName = Path.GetFileName(srcPath);
                    // The destination is the directory, a backslash and the chosen name: D:\scl
                    // with bay1.icd gives D:\scl\bay1.icd.
                    destPath = strDirPath + "\\" + fileName;
                }
            }

            // Copying is skipped when the chosen file is already the destination. The comparison
            // is an exact string match, so paths that differ only in case are still copied. The
            // directory is created if missing, and an existing file with the same name is
            // overwritten.
            if (!string.IsNullOrEmpty(srcPath) && !string.IsNullOrEmpty(destPath) && srcPath != destPath)
            {
                if (!Directory.Exists(Path.GetDirectoryName(destPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));//#2749
                }
                File.Copy(srcPath, destPath, true);
            }

            // The parameter gets the file name whenever a file was chosen, including when the copy
            // was skipped because source and destination were the same.
            if (changedParam != null && !string.IsNullOrEmpty(srcPath))
            {
                string value = Path.GetFileName(srcPath);
                // Added for Task #187
                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, changedParam, value, out changedParameters, UpdateType.MODIFY);

                //Added for Task #1764
                changedParameters.Add(changedParam);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }
            }
        }

        /// <summary>
        /// Imports the file.
        /// </summary>
        /// <param name="genObj">The gen obj.</param>
        /// <param name="fileType">Type of the file.</param>
        public void ImportFile(GenericObject genObj,FileType fileType)
        {           
            //Added For Task #187
            string srcPath = string.Empty;
            string destPath = string.Empty;
            string fileName = string.Empty;
            // Added for Task #187
            string strDirPath = string.Empty;
            OpenFileDialog ofd = new OpenFileDialog();
            Parameter changedParam = null;

           

            // Single-type variant of ImportFiles that also handles ICCP peer channels and SEL
            // master stations. Each object type supplies the target directory, the parameter to
            // update and the dialog filter. A file type with no matching filter leaves the filter
            // unset, but the dialog still opens.
            if (genObj is IEC61850ClientStation)
            {
                changedParam = (Parameter)genObj.Parameters[IEC61850ClientStation.P_SCLNAME];

                strDirPath = ((IEC61850ClientStation)genObj).SCLFileDir;
                if (fileType == FileType.ICDFile)
                    ofd.Filter = "ICD Files(*.icd)|*.icd";
                else  if (fileType == FileType.SCDFile)
                    ofd.Filter = "SCD Files(*.scd)|*.scd";
                else if(fileType == FileType.CIDFile)
                    ofd.Filter = "CID Files(*.cid)|*.cid";
                else  if (fileType == FileType.IIDFile)
                    ofd.Filter = "IID Files(*.iid)|*.iid";
            }
            else if (genObj is IEC61850ServerChannel)
            {
                 strDirPath = ((IEC61850ServerChannel)genObj).SCLFileDir;
                changedParam = (Parameter)genObj.Parameters[IEC61850ServerChannel.P_SCLFILE];               //#2480
                if (fileType == FileType.ICDFile)
                    ofd.Filter = "ICD Files(*.icd)|*.icd";
                else if (fileType == FileType.SCDFile)
                    ofd.Filter = "SCD Files(*.scd)|*.scd";
                 else   if (fileType == FileType.CIDFile)
                    ofd.Filter = "CID Files(*.cid)|*.cid";
                else  if (fileType == FileType.IIDFile)
                    ofd.Filter = "IID Files(*.iid)|*.iid";
            }
           
            else if (genObj is ICCPPeerChannel)
            {
                strDirPath = ((ICCPPeerChannel)genObj).ICCPDir;
                // For ICCP channels the file type picks which parameter is updated. A type other
                // than the two tested leaves changedParam null, so no dialog opens and nothing
                // changes. All ICCP files share one XML filter.
                if (fileType == FileType.ICCPConfigFile)
                    changedParam = (Parameter)genObj.Parameters[ICCPPeerChannel.P_ICCPCON];
                if (fileType == FileType.OSIConfigFile)
                    changedParam = (Parameter)genObj.Parameters[ICCPPeerChannel.P_OSICON];
                ofd.Filter = "Xml Files(*.xml)|*.xml";
            }
            else if (genObj is SELMasterStation)
            {
                strDirPath = ((SELMasterStation)genObj).FileDir;
                changedParam = (Parameter)genObj.Parameters[SELMasterStation.P_DATAFILE];
                ofd.Filter = "SEL Files(*.txt)|*.txt";
            }

            else
            {
                return;
            }

            // From here on, the dialog, copy and update steps are the same as in ImportFiles.
            if (changedParam != null && !string.IsNullOrEmpty(strDirPath))
            {
                ofd.Title = changedParam.HeaderText;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    srcPath = ofd.FileName;
                    fileName = Path.GetFileName(srcPath);
                    destPath = strDirPath + "\\" + fileName;
                }
            }

            if (!string.IsNullOrEmpty(srcPath) && !string.IsNullOrEmpty(destPath) && srcPath != destPath)
            {
                if (!Directory.Exists(Path.GetDirectoryName(destPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));//#2749  
                }
                File.Copy(srcPath, destPath, true);
            }

            if (changedParam != null && !string.IsNullOrEmpty(srcPath))
            {
                string value = Path.GetFileName(srcPath);
                // Added for Task #187
                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, changedParam, value, out changedParameters, UpdateType.MODIFY);

                //Added for Task #1764
                changedParameters.Add(changedParam);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }
            }
        }
        /// <summary>
        /// IMPORTES THE SCD FILE - DCW SUPPORT
        /// </summary>
        /// <param name="genObj"></param>
        /// <param name="fileTypeList"></param>
        /// <param name="scdName"></param>
        public void importscdFile_DC(GenericObject genObj, FileType  fileTypeList,string scdName)
        {
            // Non-interactive import: the path comes from scdName instead of a dialog. The file is
            // then copied into the SCL directory and its name stored, as in ImportFiles. Objects
            // other than an IEC61850 client station or server channel leave changedParam null, and
            // the method ends without changes.
            string srcPath = string.Empty;
            string destPath = string.Empty;
            string fileName = string.Empty;
            // Added for Task #187
            string strDirPath = string.Empty;
            Parameter changedParam = null;

            if (genObj is IEC61850ClientStation)
            {
                changedParam = (Parameter)genObj.Parameters[IEC61850ClientStation.P_SCLNAME];
                strDirPath = ((IEC61850ClientStation)genObj).SCLFileDir;
                

            }
            else if (genObj is IEC61850ServerChannel)
            {
                strDirPath = ((IEC61850ServerChannel)genObj).SCLFileDir;
                changedParam = (Parameter)genObj.Parameters[IEC61850ServerChannel.P_SCLFILE];
                
            }

           

            if (changedParam != null && !string.IsNullOrEmpty(strDirPath))
            {
                // scdName is used as the full source path; only its file-name part is appended to
                // the SCL directory.
                srcPath = scdName;
                fileName = Path.GetFileName(srcPath);
                destPath = strDirPath + "\\" + fileName;
            }

            if (!string.IsNullOrEmpty(srcPath) && !string.IsNullOrEmpty(destPath) && srcPath != destPath)
            {
                if (!Directory.Exists(Path.GetDirectoryName(destPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));//#2749
                }
                File.Copy(srcPath, destPath, true);
            }

            if (changedParam != null && !string.IsNullOrEmpty(srcPath))
            {
                string value = Path.GetFileName(srcPath);

                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, changedParam, value, out changedParameters, UpdateType.MODIFY);

                //Added for Task #1764
                changedParameters.Add(changedParam);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }
            }
        }
        
        /// <summary>
        /// Function to ADD IED Name on Selection from INTEPRETED by GUI in DCW case 
        /// </summary>
        /// <param name="genObj"></param>
        /// <param name="IedName"></param>
        /// <param name="param"></param>
        public void Select_Iedname(GenericObject genObj, String IedName, Hashtable param)
        {
            #region DCW Support
            
            // Writes an IED selection into the object's parameters. An IEC61850 client station
            // gets the IED name and six further parameters; a server channel gets the IED name and
            // the access point. Values other than the IED name are read from param by fixed keys,
            // so param must hold a Parameter under every key read for the object's type.
            Parameter IED_Name_parameter = null;
            Parameter Aequalifier_parameter = null;
            Parameter Aptitle_parameter = null;
            Parameter Ip_param = null;
            Parameter TSEL_Param = null;
            Parameter SSEL_Param = null;
            Parameter PSEL_Param = null;
            Parameter Access_point_Param = null;

            if (genObj is IEC61850ClientStation)
            {
                IED_Name_parameter = (Parameter)genObj.Parameters[IEC61850ClientStation.P_IEDNAME];
                Aequalifier_parameter = (Parameter)genObj.Parameters[IEC61850ClientStation.P_AEQUALIFIER];
                Aptitle_parameter = (Parameter)genObj.Parameters[IEC61850ClientStation.P_APTITLE];
                Ip_param = (Parameter)genObj.Parameters[IEC61850ClientStation.P_IPADDRESS];
                TSEL_Param = (Parameter)genObj.Parameters[IEC61850ClientStation.P_TSEL];
                SSEL_Param = (Parameter)genObj.Parameters[IEC61850ClientStation.P_SSEL];
                PSEL_Param = (Parameter)genObj.Parameters[IEC61850ClientStation.P_PSEL];
            }
            else if (genObj is IEC61850ServerChannel)
            {
                IED_Name_parameter = (Parameter)genObj.Parameters[IEC61850ServerChannel.P_IEDNAME];
                Access_point_Param = (Parameter)genObj.Parameters[IEC61850ServerChannel.P_ACESSPOINT];

            }

            // Each parameter is updated with its own ModifyParameter call followed by its own
            // refresh of the visible parameter forms. A client station with all seven parameters
            // present therefore goes through seven refresh passes.
            if (IED_Name_parameter != null)
            {

                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, IED_Name_parameter, IedName, out changedParameters, UpdateType.MODIFY);

                changedParameters.Add(IED_Name_parameter);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }

            }
            if (Aequalifier_parameter != null)
            {

                List<Parameter> changedParameters = new List<Parameter>();
                // The value written is the CellValue of the entry under AEQUALIFIER in param. The
                // blocks that follow repeat this pattern with their own keys.
                devCtrlr.ModifyParameter(genObj.Elementkey, Aequalifier_parameter, ((Parameter)param["AEQUALIFIER"]).CellValue, out changedParameters, UpdateType.MODIFY);

                changedParameters.Add(IED_Name_parameter);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }

            }
            if (Aptitle_parameter != null)
            {

                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, Aptitle_parameter, ((Parameter)param["APTITLE"]).CellValue, out changedParameters, UpdateType.MODIFY);

                changedParameters.Add(IED_Name_parameter);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }

            }

            if (Ip_param != null)
            {

                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, Ip_param, ((Parameter)param["IPADDRESS"]).CellValue, out changedParameters, UpdateType.MODIFY);

                changedParameters.Add(IED_Name_parameter);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }

            }

            if (TSEL_Param != null)
            {

                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, TSEL_Param, ((Parameter)param["TSEL"]).CellValue, out changedParameters, UpdateType.MODIFY);

                changedParameters.Add(IED_Name_parameter);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }

            }
            if (SSEL_Param != null)
            {

                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, SSEL_Param, ((Parameter)param["SSEL"]).CellValue, out changedParameters, UpdateType.MODIFY);

                changedParameters.Add(IED_Name_parameter);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }

            }

            if (PSEL_Param != null)
            {

                List<Parameter> changedParameters = new List<Parameter>();
                devCtrlr.ModifyParameter(genObj.Elementkey, PSEL_Param, ((Parameter)param["PSEL"]).CellValue, out changedParameters, UpdateType.MODIFY);

                changedParameters.Add(IED_Name_parameter);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }

            }
            if (Access_point_Param != null)
            {

                List<Parameter> changedParameters = new List<Parameter>();
                // Server channels take their access point from the ACCESSPT entry of param.
                devCtrlr.ModifyParameter(genObj.Elementkey, Access_point_Param, ((Parameter)param["ACCESSPT"]).CellValue, out changedParameters, UpdateType.MODIFY);

                changedParameters.Add(IED_Name_parameter);

                foreach (Form frm in Application.OpenForms)
                {
                    if (frm is fclsParameters && frm.Visible)
                    {
                        ((fclsParameters)frm).RefreshParameters(genObj.Elementkey, changedParameters);
                    }
                }

            }
           #endregion 
        }
        /// <summary>
        /// Exports the file.
        /// </summary>
        /// <param name="genObj">The gen obj.</param>
        /// <param name="fileType">Type of the file.</param>
        public void ExportFile(GenericObject genObj, FileType fileType)
        {
            // Copies an object's configuration file to a location the user picks. The object's
            // type decides the source path, the parameter naming the file and the dialog filter;
            // other objects return at once. Before the dialog opens, missing selections and
            // missing source files are reported by throwing Exception with a message built from
            // resources.
            string srcPath = string.Empty;
            string destPath = string.Empty;
            Parameter changedParam = null;
            Parameter apIedNameParam = null;
            SaveFileDialog sfd = new SaveFileDialog();
            if (genObj is IEC61850ClientStation)
            {
                changedParam = (Parameter)genObj.Parameters[IEC61850ClientStation.P_SCLNAME];
                // The IED name is read by the literal key IEDNAME and is required before IEC61850
                // files are exported.
                apIedNameParam = (Parameter)genObj.Parameters["IEDNAME"];
                srcPath = ((IEC61850ClientStation)genObj).SclFile;
                // Only ICD, CID and IID filters are set for export. Any other file type leaves the
                // filter unset.
                if (fileType == FileType.ICDFile)
                    sfd.Filter = "ICD Files(*.icd)|*.icd";
                else  if (fileType == FileType.CIDFile)
                    sfd.Filter = "CID Files(*.cid)|*.cid";
                else if(fileType == FileType.IIDFile)
                    sfd.Filter = "IID Files(*.iid)|*.iid";
            }
            else if (genObj is IEC61850ServerChannel)
            {
                srcPath = ((IEC61850ServerChannel)genObj).SclFile;
                changedParam = (Parameter)genObj.Parameters[IEC61850ServerChannel.P_SCLFILE];
                apIedNameParam = (Parameter)genObj.Parameters["IEDNAME"];
                if (fileType == FileType.ICDFile)
                    sfd.Filter = "ICD Files(*.icd)|*.icd";
                else if (fileType == FileType.CIDFile)
                    sfd.Filter = "CID Files(*.cid)|*.cid";
                else if (fileType == FileType.IIDFile)
                    sfd.Filter = "IID Files(*.iid)|*.iid";

            }
           
            else if (genObj is ICCPPeerChannel)
            {
                // For ICCP channels the file type chooses both the source file and the parameter.
                // A type other than the two tested leaves changedParam null.
                if (fileType == FileType.ICCPConfigFile)
                {
                    srcPath = ((ICCPPeerChannel)genObj).ICCPCONFile;
                    changedParam = (Parameter)genObj.Parameters[ICCPPeerChannel.P_ICCPCON];
                }
                if (fileType == FileType.OSIConfigFile)
                {
                    srcPath = ((ICCPPeerChannel)genObj).OSICONFile;
                    changedParam = (Parameter)genObj.Parameters[ICCPPeerChannel.P_OSICON];
                }
                sfd.Filter = "Xml Files(*.xml)|*.xml";
            }

            else if (genObj is SELMasterStation)
            {

                srcPath = ((SELMasterStation)genObj).File;
                changedParam = (Parameter)genObj.Parameters[SELMasterStation.P_DATAFILE];
                sfd.Filter = "SEL Files(*.txt)|*.txt";
            }
            else
            {
                return;
            }

            // The checks run in this order: empty file parameter, missing source file, then, for
            // IEC61850 objects, an empty IED name. Each throws with the parameter's header text
            // and the object's name or file value in the message.
            if (string.IsNullOrEmpty(changedParam.CellValue))
            {
                throw new Exception(changedParam.HeaderText + " " + Resource.isnotselectedfor + " " + genObj.Name);
            }

            if (!File.Exists(srcPath))
            {
                throw new Exception(Resource.filenotfound+"\n" + changedParam.HeaderText + " '" + changedParam.CellValue + "' ");
            }

            if ((genObj is IEC61850ClientStation || genObj is IEC61850ServerChannel) && string.IsNullOrEmpty(apIedNameParam.CellValue))
            {
                throw new Exception(apIedNameParam.HeaderText + " " + Resource.isnotselectedfor + " " + genObj.Name);
            }

            if (changedParam != null && !string.IsNullOrEmpty(srcPath) && File.Exists(srcPath))
            {
                sfd.Title = changedParam.HeaderText;
                // The suggested name is the configured file name without its extension, so a
                // parameter holding bay1.cid proposes bay1, and the extension comes from the
                // dialog's filter.
                sfd.FileName = Path.GetFileNameWithoutExtension(changedParam.CellValue);

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    destPath = sfd.FileName;
                }
            }

            // The copy is skipped if the user picked the source file itself. Otherwise the target
            // directory is created when missing, and any existing file is overwritten.
            if (!string.IsNullOrEmpty(srcPath) && !string.IsNullOrEmpty(destPath) && File.Exists(srcPath) && srcPath != destPath)
            {
                if (!Directory.Exists(Path.GetDirectoryName(destPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(destPath));//#2749
                }
                File.Copy(srcPath, destPath, true);
                //for #2592
                if (genObj is IEC61850ServerChannel)
                {

                    // Post-processing acts on the exported copy at destPath, never on the source.
                    // A server channel first gets its device details updated; then, for both
                    // IEC61850 object types, the controller formats the exported file.
                    devCtrlr.updateCIDDeviceDetails(destPath, genObj);
                }
                //#5119
                if ((genObj is IEC61850ServerChannel) || (genObj is IEC61850ClientStation))
                {
                    
                    devCtrlr.formatExportedFile(destPath, genObj);
                }
            }
        }

        /// <summary>
        /// Exports the profile to excel.
        /// </summary>
        /// <param name="profileRow">The profile row.</param>
        public void ExportProfileToExcel(Row profileRow)
        {
            // Export to Excel is left entirely to the controller. The overload below also passes
            // an explicit row list.
            devCtrlr.ExportToExcel(profileRow);
        }
        public void ExportProfileToExcel(Row profileRow, ArrayList rowList)
        {
            devCtrlr.ExportToExcel(profileRow, rowList);
        }

        /// <summary>
        /// Generates the ICCP peer nodes.
        /// </summary>
        /// <param name="channelObj">The channel obj.</param>
        /// <returns></returns>
        public List<GenericObject> GenerateICCPPeerNodes(Channel channelObj)
        {
            // The channel must be an ICCPPeerChannel; any other Channel makes the cast throw
            // InvalidCastException.
            return ((ICCPPeerChannel)channelObj).GenerateNodes();
        }

        /// <summary>
        /// Selects the slave node.
        /// </summary>
        /// <param name="srcStation">The source station</param>
        /// <param name="station">The station.</param>
        public void SelectSlaveNode(Station srcStation,String station)
        {
            // Only the station name string is passed on to the shared form, which selects the
            // matching slave node.
            frmProfileAndMapping.SelectSlaveNode(station);

        }

       
        public Station check_slaveIsPresent(Station station, Row row)
        {
            // The result comes from the shared form's validation of the row alone; the station
            // argument is not passed on.
            return frmProfileAndMapping.Profile_vallidationfor_iecDCwizard(row);
        }

        /// <summary>
        /// Shows the auto map form.
        /// </summary>
        /// <param name="srcStation">The source station.</param>
        public void ShowAutoMapForm(Station srcStation)
        {
            // Runs auto-mapping from every profile row of srcStation to the slave node selected in
            // the shared form. Failures are reported by throwing Exception with a user-facing
            // message, not through a return value.
            Station destStation = frmProfileAndMapping.GetSelectedSlaveNode();

            // This count test runs before the slave-node check, so a source station with exactly
            // one child reports that there are no rows even when no slave is selected.
            if (srcStation.ChildList.Count == 1 )
            {
                throw new Exception(Resource.therearenorowsavailableformappingintheprofile);
            }

            

            

            if (destStation != null)
            {
                // Unsupported slave protocols are rejected first. After that,
                // whetherDisplayAutoMapForm either throws or returns true, so the auto-map form is
                // always built once these checks pass.
                if (whetherAutomapUnsupportedSlaves(destStation))
                {
                    //#3359
                    throw new Exception(Resource.automapfeatureisnotavailablefor + " " + destStation.ProtocolName + " " + destStation.Name);
                }
                else if (whetherDisplayAutoMapForm(srcStation, destStation))
                {
                    fclsAutoMap frmAutoMap = new fclsAutoMap(this, srcStation, destStation);
                    // The form is shown only if its exceptionFlag is still false after
                    // construction; otherwise the method returns without showing anything.
                    if(!frmAutoMap.exceptionFlag)
                    frmAutoMap.ShowDialog();
                }
            }
            else
            {
                throw new Exception(Resource.selectaslavenodeformapping);
            }
        }

        public void ShowAutoMapFormForSelectedRows(List<GenericObject> rows)
        {
            // Selected-rows variant. No child-count test is made here, and the list overload of
            // whetherDisplayAutoMapForm reads rows[0], so rows must not be empty.
            Station destStation = frmProfileAndMapping.GetSelectedSlaveNode();

            if (destStation != null)
            {
                if (whetherAutomapUnsupportedSlaves(destStation))
                {
                    //#3359
                    throw new Exception(Resource.automapfeatureisnotavailablefor + " " + destStation.ProtocolName + " " + destStation.Name);
                }
                else if (whetherDisplayAutoMapForm(rows, destStation))
                {
                    fclsAutoMap frmAutoMap = new fclsAutoMap(this, rows, destStation);
                    if (!frmAutoMap.exceptionFlag)
                        frmAutoMap.ShowDialog();
                }
            }
            else
            {
                throw new Exception(Resource.selectaslavenodeformapping);
            }

        }

        /// <summary>
        /// Only SNMPSlave depends on the element type: it counts as unsupported only on a
        /// SlaveStation. The other listed protocol keys are unsupported for any element type.
        /// </summary>
        private bool whetherAutomapUnsupportedSlaves(Station destStation)
        {
            if ((destStation.ElementType == ElementType.SlaveStation &&
                (destStation.ProtocolType == ProtocolList.getProtocol("SNMPSlave"))) ||
                destStation.ProtocolType == ProtocolList.getProtocol("C_37118_Slave") ||
                destStation.ProtocolType == ProtocolList.getProtocol("DLMSSlave") ||
                destStation.ProtocolType == ProtocolList.getProtocol("FileTransfer_Slave") ||
                destStation.ProtocolType == ProtocolList.getProtocol("NMEA0183_Slave") ||
                destStation.ProtocolType == ProtocolList.getProtocol("RP570_Slave") ||            
                destStation.ProtocolType == ProtocolList.getProtocol("RALBETO_Slave"))
            {
                //#3359
                return true;
            }
            else
            {
                return false;
            }

        }

        private bool whetherSupportingAutoMap(Station station)
        {
            /* Supported protocols
             * IEC101 Slave, IEC103 Slave, 104 Slave, 
             * Modbus Slave, DNP Serial Slave, DNP TCP Slave.
             */
            // #175949
            if ((station.ElementType == ElementType.SlaveStation &&
                station.ProtocolType == ProtocolList.getProtocol("ICCP_Peer")) ||
                station.ProtocolType == ProtocolList.getProtocol("IEC_101_Slave") ||
                station.ProtocolType == ProtocolList.getProtocol("IEC_103_Slave") ||
                station.ProtocolType == ProtocolList.getProtocol("IEC_104_Slave") ||
                station.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Slave") ||
                station.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Slave") ||
                station.ProtocolType == ProtocolList.getProtocol("DNP_Serial_Slave") ||
                station.ProtocolType == ProtocolList.getProtocol("DNP_TCP_Slave"))
            {
                return true;
            }
            else if (station.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") && !(station.Name.Contains("Subscriber")))
            {
                return true;
            }

            return false;
        }


        /// <summary>
         /// Determines whether [is display automap form] [the specified mas].
         /// </summary>
         /// <param name="mas">The mas.</param>
         /// <returns>
         /// 	<c>true</c> if [is display automap form] [the specified mas]; otherwise, <c>false</c>.
         /// </returns>
        private bool whetherDisplayAutoMapForm(Station masterStation, Station destStation)
        {
            // Throws instead of returning false in three cases: the source has exactly one child,
            // there are no unmapped source types, or a profile row's isAutomapEnabled entry for
            // the destination StationNo is false. Rows with no entry for that station pass.
            List<AutoMapItem> ldStructureList = new List<AutoMapItem>();

            // GetSourceTypes runs before the child-count test, so the source-type lookup happens
            // even when the method then throws for lack of rows.
            ldStructureList = GetSourceTypes(masterStation, destStation);

            if (masterStation.ChildList.Count == 1 )
            {
                throw new Exception(Resource.therearenorowsavailableformappingintheprofile);
            }

            // Added for Task #2874
            if (ldStructureList.Count == 0)
            {
                throw new Exception(Resource.thereisnounmappedpointsin + " " + masterStation.ProtocolName);
            }

            // Added for Task #3705
            foreach (GenericObject obj in masterStation.ChildList)
            {
                // Only children of ElementType.ProfileRow are checked; other children are skipped.
                if (obj.ElementType == ElementType.ProfileRow)
                {
                    Row profileRow = (Row)obj;

                    if (profileRow.isAutomapEnabled.ContainsKey(destStation.StationNo))
                    {
                        if (!profileRow.isAutomapEnabled[destStation.StationNo])
                        {
                            //3779
                            throw new Exception(Resource.automappingcannotcompleteasuserhasselectivelymapped + " " + Resource.someintermediatepointsoftheselectedrow);
                        }
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Collects the keys of the map returned by GetSourceProtocolTypes. This overload passes
        /// null where the list overload passes the selected rows.
        /// </summary>
        private List<AutoMapItem> GetSourceTypes(Station masterStation, Station destStation)
        {
            Dictionary<AutoMapItem, List<GenericObject>> automapSrcTypes;
            List<AutoMapItem> ldStructureList = new List<AutoMapItem>();

            automapSrcTypes = masterStation.GetSourceProtocolTypes(destStation, null);

            foreach (KeyValuePair<AutoMapItem, List<GenericObject>> pair in automapSrcTypes)
            {
                ldStructureList.Add(pair.Key);
            }

            return ldStructureList;
        }

        /// <summary>
        /// Guard sequence for auto-mapping selected rows, checked in order; the first failing check
        /// throws. Every protocol, parent and type test reads rows[0] only, while the final
        /// isAutomapEnabled test visits every row.
        /// </summary>
        private bool whetherDisplayAutoMapForm(List<GenericObject> rows, Station destStation)
        {
            List<AutoMapItem> ldStructureList = new List<AutoMapItem>();

            // A single SEL_Master row whose ADDRESS reads FileIndicator cannot be auto-mapped.
            if (rows.Count == 1 && rows[0].ProtocolType == ProtocolList.getProtocol("SEL_Master") && ((Parameter)rows[0].Parameters["ADDRESS"]).XmlInnerText == "FileIndicator")
            {
                throw new Exception(Resource.youcannotmap + " FileIndicator " + Resource.pointinautomap);
            }

            // These source protocols never support auto-mapping, whatever the destination.
            if (rows[0].ProtocolType == ProtocolList.getProtocol("HSB_Master")
                || rows[0].ProtocolType == ProtocolList.getProtocol("LogicInterface_Master")
                || rows[0].ProtocolType == ProtocolList.getProtocol("IEC_1107_Master")
                || rows[0].ProtocolType == ProtocolList.getProtocol("Zigbee_SEP_Master")             

                //Added For #5055
                || rows[0].ProtocolType == ProtocolList.getProtocol("LogicEngineMaster")
                || rows[0].ProtocolType == ProtocolList.getProtocol("GlobalMaster")
                || rows[0].ProtocolType == ProtocolList.getProtocol("SNTP_Peer")
                )
            {
                throw new Exception(Resource.automapfeatureisnotavailablefor + " " + rows[0].ProtocolName);
            }

            // This is an exact type comparison, so subclasses of CustomProtocolRow or
            // CustomProtocolNode are not caught by this test.
            if (rows[0].GetType() == typeof(CustomProtocolRow) ||
                destStation.GetType() == typeof(CustomProtocolNode))
            {
                throw new Exception(Resource.automapfeatureisnotavailablefor + " " + rows[0].ProtocolName);
            }

            // RP570_Master rows are rejected when their FT value is one of the three listed
            // strings.
            if (rows[0].ProtocolType == ProtocolList.getProtocol("RP570_Master") &&
                (((Parameter)rows[0].Parameters["FT"]).XmlInnerText == "Memory Contents - MCM" ||
                 ((Parameter)rows[0].Parameters["FT"]).XmlInnerText == "System Message - SYSM" ||
                ((Parameter)rows[0].Parameters["FT"]).XmlInnerText == "Event Record-Fault Distance - ERMFD")
                )
            {
                throw new Exception(Resource.youcannotmapaprofilerowwithbasictypenotdefined);
            }

            // Slave-to-slave and master-to-master pairs are rejected, using the channel type from
            // GenericFunctions.GetChannelType.
            if ((GenericFunctions.GetChannelType(rows[0].ProtocolType) == ChannelType.Slave) &&
                (GenericFunctions.GetChannelType(destStation.ProtocolType) == ChannelType.Slave))
            {
                throw new Exception(Resource.automapfeatureisnotavailableforslavetoslavemapping);
            }

            if ((GenericFunctions.GetChannelType(rows[0].ProtocolType) == ChannelType.Master) &&
                (GenericFunctions.GetChannelType(destStation.ProtocolType) == ChannelType.Master))
            {
                throw new Exception(Resource.automapfeatureisnotavailableformastertomastermapping);
            }

            // Client detection is a case-sensitive substring test on Name or ProtocolName; for
            // example, a parent named IEC61850 Client 1 counts as a client.
            if ((rows[0].Parent.Name.Contains("Client") ||
                rows[0].Parent.ProtocolName.Contains("Client")) &&
                GenericFunctions.GetChannelType(destStation.ProtocolType) == ChannelType.Master)
            {
                throw new Exception(Resource.automapfeatureisnotavaliableforclienttomastermapping);
            }

            if ((rows[0].Parent.Name.Contains("Client") ||
                rows[0].Parent.ProtocolName.Contains("Client")) &&
                (destStation.Name.Contains("Client") ||
                destStation.ProtocolName.Contains("Client")))
            {
                throw new Exception(Resource.automapfeatureisnotavaliableforclienttoclientmapping);
            }

            if ((GenericFunctions.GetChannelType(rows[0].ProtocolType) == ChannelType.Master) &&
               (destStation.Name.Contains("Client") ||
                destStation.ProtocolName.Contains("Client")))
            {
                throw new Exception(Resource.automapfeatureisnotavaliableformastertoclientmapping);
            }


            // After the pair checks, any slave source is rejected outright, whatever the
            // destination.
            if (GenericFunctions.GetChannelType(rows[0].ProtocolType) == ChannelType.Slave)
            {
                throw new Exception(Resource.automapfeatureisnotavailablefromslavechannels);
            }

            // Subscriber detection is again a substring test, on the source's parent name or on
            // the destination name.
            if (((rows[0].Parent.Name.Contains("Subscriber")) || (destStation.Name.Contains("Subscriber"))))
            {
                throw new Exception(Resource.automapfeatureisnotmadeavaliableforsubscribernodes);
            }

            // Server nodes are detected from the parent's element key or name. Otherwise, a source
            // whose channel's PID parameter reads 53 is rejected.
            if (((rows[0].Parent.Elementkey.Contains("Server")) || (rows[0].Parent.Name.Contains("Server"))))
            {
                throw new Exception(Resource.automapfeatureisnotavailablefromservernodes);
            }


            else if (((Parameter)rows[0].GetParent(ElementType.Channel).Parameters["PID"]).XmlInnerText == "53")
            {
                throw new Exception(Resource.automapfeatureisnotavailablefor + " " + rows[0].ProtocolName);
            }


            // The source types are computed only after every guard passes. An empty result means
            // the selected points are already fully mapped.
            ldStructureList = GetSourceTypes(rows, destStation);
            if (ldStructureList.Count == 0)
            {
                throw new Exception(Resource.theselectedpointsarecompletelymapped);
            }

            // The foreach casts every entry to Row, so the list must hold rows only. Any row with
            // a false isAutomapEnabled entry for the destination blocks the whole run.
            foreach (Row profileRow in rows)
            {

                if (profileRow.isAutomapEnabled.ContainsKey(destStation.StationNo))
                {
                    if (!profileRow.isAutomapEnabled[destStation.StationNo])
                    {
                        throw new Exception(Resource.automappingcannotcompleteasuserhasselectivelymapped + "\n" + Resource.someintermediatepointsoftheselectedrow);
                    }
                   
                }
            }


            return true;
        }

        private List<AutoMapItem> GetSourceTypes(List<GenericObject> rows, Station destStation)
        {
            Dictionary<AutoMapItem, List<GenericObject>> automapSrcTypes;
            // The parent of rows[0] is used for all rows, so the selection is expected to come
            // from one station. The cast requires that parent to be a Station.
            Station parent = (Station)rows[0].Parent;
            List<AutoMapItem> ldStructureList = new List<AutoMapItem>();

            automapSrcTypes = parent.GetSourceProtocolTypes(destStation, rows);

            foreach (KeyValuePair<AutoMapItem, List<GenericObject>> pair in automapSrcTypes)
            {
                ldStructureList.Add(pair.Key);
            }

            return ldStructureList;
        }

        /// <summary>
        /// Refreshes the mapped rows.
        /// </summary>
        /// <param name="selectedStation">The selected station.</param>
        public void RefreshMappedRows(Station selectedStation)
        {
            // Redisplays the mapping view and then clears the selection. Because clearing comes
            // after the redisplay, the new view starts with no rows selected.
            frmProfileAndMapping.DisplayMapping(selectedStation);
            frmProfileAndMapping.ClearSelectionAfterAutoMap(); // Added for Task #3085
        }

        public void RefreshProfileRows(Station selectedStation)
        {
            frmProfileAndMapping.DisplayProfile(selectedStation);
        }

        /// <summary>
        /// Updates the profile row values.
        /// </summary>
        /// <param name="mappedProfileRow">The mapped profile row.</param>
        public void UpdateProfileRowValues(Row mappedProfileRow)
        {
            // Passes false to AddProfileRow, where SaveProfileRow passes true.
            frmProfileAndMapping.AddProfileRow(mappedProfileRow,false);
        }

        public void isAutomapEnabled(Row mappedRow, Row mapFrom, Station station)
        {
            // The automap-enabled bookkeeping for the mapped row and its source row is done
            // entirely by the controller.
            devCtrlr.isAutomapEnabled(mappedRow, mapFrom, station);

        }

        public void canModifyChannel(string stationKey, Row profileRow, string value)
        {
            // Validates a pending change to a profile row. It throws Exception with a resource
            // message if the change is rejected; returning normally means the change is allowed.
            // For GlobalMaster rows, variables in the first group need an enabled CHNNAME cell and
            // those in the second group an enabled STNNAME cell; any other GNAME passes. Example:
            // GNAME NACK Counter with CHNNAME disabled throws.
            if (profileRow.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
            {
                Parameter channelParam = (Parameter)profileRow.Parameters["CHNNAME"];
                Parameter stationParam = (Parameter)profileRow.Parameters["STNNAME"];
                switch (((Parameter)profileRow.Parameters["GNAME"]).XmlInnerText)
                {
                    case "Channel Healthiness":
                    case "Request Counter":
                    case "Response Counter":
                    case "Remote Error Counter":
                    case "Bad COT Counter":
                    case "Unknown Address Counter":
                    case "NACK Counter":
                    case "Frame Sent Counter":
                    case "Frame Received Counter":
                    case "Frame Error Counter":
                    case "Fragment sent Counter":
                    case "Fragment Received Counter":
                    case "Fragment Error Counter":
                        if (!(channelParam.IsCellEnabled))
                            throw new Exception(Resource.nochannelsexistsinthechannelnamelistfortheselectedvariable);
                        break;
                    case "Node Request Counter":
                    case "Node Response Counter":
                    case "Node Remote Error Counter":
                    case "Node Bad COT Counter":
                    case "Node Unknown Address Counter":
                    case "Node Frame Sent Counter":
                    case "Node Frame Received Counter":
                    case "Node Frame Error Counter":
                    case "Node Fragment sent Counter":
                    case "Node Fragment Received Counter":
                    case "Node Fragment Error Counter":
                    case "Buffer Overflow Status":
                        if (!(stationParam.IsCellEnabled))
                            throw new Exception(Resource.nonodeexistsinthenodenamelistfortheselectedvariable);
                        break;

                    default:
                        break;

                }
            }

            // DLMSMaster checks run only when value differs from the row's current SPO. First, the
            // row's own OBIS must not equal an enabled SPO. Then, unless SPO reads 0.0.0.0.0.0 or
            // is disabled, no other Row of the station may have an OBIS equal to this SPO, unless
            // that row's parent lists the code in SPOList.
            if (profileRow.ProtocolType == ProtocolList.getProtocol("DLMSMaster"))
            {
                GenericObject dlmsStation = devCtrlr.GetObject(stationKey);
                if (value != ((Parameter)profileRow.Parameters["SPO"]).XmlInnerText)
                {
                    if (((Parameter)profileRow.Parameters["OBIS"]).XmlInnerText == ((Parameter)profileRow.Parameters["SPO"]).XmlInnerText && ((Parameter)profileRow.Parameters["SPO"]).IsCellEnabled)
                        throw new Exception(Resource.scalerprofileobisandobjectidentifiercantbeofthesamevalue);
                    foreach (GenericObject genObj in dlmsStation.ChildList)
                    {
                        // Non-row children and the row itself are skipped.
                        if (!(genObj is Row) || profileRow == genObj)
                            continue;
                        if (((Parameter)profileRow.Parameters["SPO"]).XmlInnerText != "0.0.0.0.0.0" && ((Parameter)profileRow.Parameters["SPO"]).IsCellEnabled)
                        {
                            if (((Parameter)genObj.Parameters["OBIS"]).XmlInnerText == ((Parameter)profileRow.Parameters["SPO"]).XmlInnerText)
                            {
                                if (!((DLMSMasterStation)genObj.Parent).SPOList.Contains(((Parameter)genObj.Parameters["OBIS"]).XmlInnerText))
                                    throw new Exception(Resource.theselectedscalerprofileobiscodeandtheobiscodevalueofaprofilerowcannotbethesame);
                            }
                        }
                    }
                }
            }

            // DLMSSlave rows use a narrower duplicate test: another row clashes only if its OBIS
            // equals this SPO and its REF3 also equals this row's REF3. The check that OBIS
            // differs from SPO runs even when value is unchanged, and regardless of whether SPO is
            // enabled.
            if (profileRow.ProtocolType == ProtocolList.getProtocol("DLMSSlave"))
            {
                GenericObject dlmsStation = devCtrlr.GetObject(stationKey);
                if (value != ((Parameter)profileRow.Parameters["SPO"]).XmlInnerText)
                {
                    foreach (GenericObject genObj in dlmsStation.ChildList)
                    {
                        if (!(genObj is Row) || genObj == profileRow)
                            continue;
                        if (((Parameter)profileRow.Parameters["SPO"]).XmlInnerText != "0.0.0.0.0.0" && ((Parameter)profileRow.Parameters["SPO"]).IsCellEnabled)
                        {
                            if (((Parameter)genObj.Parameters["OBIS"]).XmlInnerText == ((Parameter)profileRow.Parameters["SPO"]).XmlInnerText &&
                                ((Parameter)genObj.Parameters["REF3"]).XmlInnerText == ((Parameter)profileRow.Parameters["REF3"]).XmlInnerText)
                            {
                                throw new Exception(Resource.theselectedscalerprofileobiscodeandtheobiscodevalueofamappedrowcannotbethesame);
                            }
                        }
                    }
                }
                if (((Parameter)profileRow.Parameters["OBIS"]).XmlInnerText == ((Parameter)profileRow.Parameters["SPO"]).XmlInnerText)
                    throw new Exception(Resource.scalerprofileobisandobjectidentifiercantbeofthesamevalue);
            }
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="elekey">The elekey.</param>
        /// <returns></returns>
        public GenericObject getObject(string elekey)
        {
            // Element lookup by key is left to the controller.
            return devCtrlr.GetObject(elekey);
        }

        public DeviceController getDeviceController()
        {
           // Exposes the controller to callers that need methods this class does not forward.
           return devCtrlr;
        }

        /* Deletes LogicalInterface rows after the recepient row is deleted */
        public bool deleteLogicInterfaceRows(string elementKey, bool isDelete, long oldrownum)
        {
            // ModifyRow's OK path calls this with isDelete false and the pre-edit row number.
            return devCtrlr.deleteLogicInterfaceRows(elementKey, isDelete, oldrownum);
        }


        /// <summary>
        /// Finds a sibling row under the same parent whose non-empty INDEX equals this row's INDEX.
        /// It returns the first match in ChildList order, or null when there is none or the row has
        /// no parent. Example: if this row's INDEX is 7 and a sibling's is 7, that sibling is
        /// returned. Every sibling Row must carry an INDEX parameter.
        /// </summary>
        public Row IsExistsDiagnosticsAlarmRow(Row parentRow)
        {
            if (parentRow.Parent != null)
            {
                foreach (GenericObject childRow in parentRow.Parent.ChildList)
                {
                    if (childRow is Row && childRow != parentRow)
                    {
                        Parameter indexParam = (Parameter)childRow.Parameters["INDEX"];
                        // An empty INDEX on the sibling never matches, even when this row's INDEX
                        // is also empty.
                        if (!string.IsNullOrEmpty(indexParam.XmlInnerText) && indexParam.XmlInnerText == ((Parameter)parentRow.Parameters["INDEX"]).XmlInnerText)
                        {
                            return (Row)childRow;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the same search as IsExistsDiagnosticsAlarmRow from the other side. It returns the
        /// first other row under the same parent with a matching non-empty INDEX, or null.
        /// </summary>
        public Row getParentAlarmRow(Row childRow)
        {
            if (childRow.Parent != null)
            {
                foreach (GenericObject AlarmRow in childRow.Parent.ChildList)
                {
                    if (AlarmRow is Row && AlarmRow != childRow)
                    {
                        Parameter indexParam = (Parameter)AlarmRow.Parameters["INDEX"];
                        if (!string.IsNullOrEmpty(indexParam.XmlInnerText) && indexParam.XmlInnerText == ((Parameter)childRow.Parameters["INDEX"]).XmlInnerText)
                        {
                            return (Row)AlarmRow;
                        }
                    }
                }
            }
            return null;
        }

        
        #endregion
    }
}
