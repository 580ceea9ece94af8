/*
 * A modal Windows Forms dialog lets the user pick a configured device, or the other-device entry
 * plus a model, and an address. It then reads that device's LAN configuration over DCCP and merges
 * it into the LAN-settings children of the device controller's converter. The key-based
 * constructors call InitDeviceDetails to fill the combo boxes and the address. The OK click
 * validates the input, chooses a converter type and calls getSettings. getSettings fills the
 * public parallel lists and gateway names, and SaveInterface later reads them by one shared index.
 * DialogResult becomes OK only when getSettings returns true.
 */
#region using


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects;

using EasyConnect.Communication;
using EasyConnect.Communication.DCCP;
using EasyConnect.GlobalData;

using EasyConnect.GeneralForms;
using EasyConnect.AppWrapper;
using System.Security.Cryptography;
#endregion

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings
{
    /// <summary>
    /// Description of ucLanSettings.
    /// </summary>
    public class getLanSettings : System.Windows.Forms.Form
    {
        #region private variables

        /// <summary>
        /// Maps each device's "Name" parameter value to its Converter. The keys are exactly the
        /// strings cmbBxDevices can show, so both the OK click and the selection handler can look a
        /// choice up directly.
        /// </summary>
        Dictionary<String, Converter> convList;
        /// <summary>
        /// A new controller is created on each getSettings call, so one connection is never shared
        /// between attempts.
        /// </summary>
        private DCCPCommnController dccpCtrlr;
        /// <summary>
        /// Ethernet port count reported by the device. It is written into the converter's "Eport"
        /// parameter and limits how many interfaces are created and renamed.
        /// </summary>
        public int ethcnt = 0;
        private CommnResultParameter resultParameter = new CommnResultParameter();
        private DeviceController devCntlr;
        /// <summary>
        /// Interfacelist, ipAddress, subnet and gatewayIp are parallel lists: entry i of each
        /// belongs to the same device interface, and SaveInterface reads all four with the same
        /// index.
        /// </summary>
        public List<String> Interfacelist;
        /// <summary>
        /// Name of the interface that carries the default route. SaveInterface sets Default to "1"
        /// only on the interface whose name equals it.
        /// </summary>
        public String defaultName;
        public List<String> ipAddress;
        public List<String> subnet;
        public List<String> gatewayIp;
        /// <summary>
        /// gatewayHot and gatewayStandby hold interface names, not addresses; the matching
        /// interface gets Status "Primary" or "Secondary".
        /// </summary>
        public String gatewayHot;
        public String gatewayStandby;
        /// <summary>
        /// Address used for the last read attempt. It is stored before getSettings runs, so it
        /// holds a value even when the read fails.
        /// </summary>
        public String ipConnectAddr;

        private ECWrapper appWrapperObj;
        #endregion

        #region constructor

        /// <summary>
        /// devCntlr must be resolved before InitDeviceDetails, because that method reads the
        /// controller's LAN IP to pre-fill the address box.
        /// </summary>
        public getLanSettings(String elementKey)
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
            appWrapperObj = ECWrapper.Instance();
            devCntlr = ConfigurationController.Instance().GetDeviceController(KeyGenerator.GetDeviceID(elementKey));
            InitDeviceDetails(elementKey);

            //Added on 09-10-2013 - Center the screen
            this.CenterToScreen();
            //Added for enter for ok button
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// Same as the key-only constructor, but it uses the controller the caller passes instead
        /// of looking one up by device ID.
        /// </summary>
        public getLanSettings(String elementKey, DeviceController devCtlr)
        {
            // The InitializeComponent() call is required for Windows Forms designer support.
            InitializeComponent();
            appWrapperObj = ECWrapper.Instance();
            devCntlr = devCtlr;
            InitDeviceDetails(elementKey);
            //Added on 09-10-2013 - Center the screen
            this.CenterToScreen();
            //Added for enter for ok button
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// InitDeviceDetails is not called here, so convList stays unassigned and none of the combo
        /// boxes is filled.
        /// </summary>
        public getLanSettings()
        {
            InitializeComponent();
            appWrapperObj = ECWrapper.Instance();
            this.CenterToScreen();
            //Added for enter for ok button
            this.AcceptButton = btnOk;
        }

        /// <summary>
        /// Fills the device, model and LAN/VPN combo boxes and the address box for the element
        /// identified by eleKey. The device combo ends up with at most one entry: either the device
        /// whose ID matches the key, or the other-device entry.
        /// </summary>
        private void InitDeviceDetails(String eleKey)
        {
            cmbBxDevices.Items.Clear();
            ConfigurationController conCtrlr = ConfigurationController.Instance();
            convList = new Dictionary<String, Converter>();
            // Get Converter List
            foreach (Converter conv in conCtrlr.GetAllDevices())
            {
                // Devices are keyed by the cell value of their "Name" parameter. When two devices
                // share a name, only the first one enumerated is kept.
                Parameter parm = (Parameter)conv.Parameters["Name"];
                if (!convList.ContainsKey(parm.CellValue))
                {
                    convList.Add(parm.CellValue, conv);
                }
            }

            cmbBxDevModels.Items.Clear();
            BindingSource bindingSrc = new BindingSource();
            // The model list comes from the application wrapper and is bound through a
            // BindingSource, so cmbBxDevModels.Items holds the model names used in the Contains
            // check below.
            bindingSrc.DataSource = appWrapperObj.EC_getLatestDeviceModelList();
            cmbBxDevModels.DataSource = bindingSrc;
            cmbBoxIP.Items.Clear();
            // LAN IP is added first and VPN IP second, so the fallback to index 0 below selects
            // the LAN address.
            cmbBoxIP.Items.Add(Resource.uselanip);
            cmbBoxIP.Items.Add(Resource.usevpnip);

            // Only the first converter whose element key yields the same device ID is listed, and
            // the loop breaks there. For example, with three converters where the second matches,
            // the combo holds just that one name.
            String deviceID = KeyGenerator.GetDeviceID(eleKey);
            if (!String.IsNullOrEmpty(deviceID))
            {
                foreach (KeyValuePair<String, Converter> convKeyValuePair in convList)
                {
                    if (KeyGenerator.GetDeviceID(convKeyValuePair.Value.Elementkey) == deviceID)
                    {
                        cmbBxDevices.Items.Add(convKeyValuePair.Key);
                        // Setting Text on this drop-down list selects the item and raises
                        // SelectedIndexChanged. At that moment cmbBoxIP has no text yet, so the
                        // handler sets the model but leaves the address untouched.
                        cmbBxDevices.Text = convKeyValuePair.Key;
                        break;
                    }
                }
            }

            // No matching device was found, so the dialog falls back to the other-device entry,
            // which enables free model choice in the selection handler.
            if (string.IsNullOrEmpty(cmbBxDevices.Text))
            {
                cmbBxDevices.Items.Add(Resource.otherdevice);
                cmbBxDevices.Text = Resource.otherdevice;
            }


            if (string.IsNullOrEmpty(cmbBxDevModels.Text))
            {
                // The model last connected to is stored as a number. It is mapped to a model, then
                // to its latest display name, and used only if the bound list contains that name;
                // otherwise the first model in the list is used.
                int convType = (int)EasyConnect.Properties.Settings.Default.LastConnectedModel;
                String convName = GlobalData.modelVariantMap.getLatestConvName(
                    Convert.ToString(GlobalData.GatewayNames.GetDevModel(convType)));
                if (cmbBxDevModels.Items.Contains(convName))
                    cmbBxDevModels.Text = convName;
                else
                    cmbBxDevModels.Text = Convert.ToString(cmbBxDevModels.Items[0]);
            }

            if (string.IsNullOrEmpty(cmbBoxIP.Text))
                cmbBoxIP.Text = Convert.ToString(cmbBoxIP.Items[0]);

            //load selected devices connecton ip into connect to field
            if (ipConnect.Text == "0.0.0.0")
                if (!string.IsNullOrEmpty(devCntlr.ConverterObj.GetLANIP()))
                {
                    ipConnect.Text = devCntlr.ConverterObj.GetLANIP();
                }
        }
        #endregion

        #region btnOk_Click

        /// <summary>
        /// btnOk_Click
        /// Reads the LAN settings from the selected device
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event</param>
        /// 

        public void btnOk_Click(object sender, EventArgs e)
        {
            // Any exception during validation or reading cancels the dialog and is shown as a
            // warning. Setting DialogResult on a modal form also closes it.
            try
            {
                //Check whether IP is a Valid IP 
                if (!validateform())
                    return;

                // First, check if the converter type is in the available converter list.
                // If it is, continue with DCCP settings.
                // Otherwise (the user chose Other device), do not continue with DCCP settings,
                // automatically proceed to the EasySet screen.
                String convName = cmbBxDevices.Text;
                // For a known device the converter type comes from the converter object, not from
                // the model combo. Twelve listed types are read through DCCP, and any other type
                // cancels the dialog.
                if (convList.ContainsKey(convName))
                {
                    // Get the Converter Object and Ip Address
                    Converter convObj = convList[convName];
                    // Check if it is a Variable Structure Converter that supports LAN settings
                    // If so, then continue with DCCP settings.
                    if (convObj.converterType == ConverterList.SYNC4000CCG
                        || convObj.converterType == ConverterList.SYNC4000PDC
                         || convObj.converterType == ConverterList.SYNC4000Cloud
                        || convObj.converterType == ConverterList.SYNC4021M2MGateway
                        || convObj.converterType == ConverterList.SYNC3000S12R6
                        || convObj.converterType == ConverterList.SYNC3000S12R6PDC
                        || convObj.converterType == ConverterList.SYNC3000S12R6M2MGateway
                        || convObj.converterType == ConverterList.SYNC3000S12R4
                        || convObj.converterType == ConverterList.SYNC3000S12R2
                        || convObj.converterType == ConverterList.SYNC3000S12R4F1
                        || convObj.converterType == ConverterList.SYNC3000S12R2F2
                        || convObj.converterType == ConverterList.SYNC261)
                    {
                        // Create a connection of the specified type
                        ConnectionSettings connSett = new ConnectionSettings(ipConnect.Text, true, true, true, convObj.converterType);
                        // The address is recorded before connecting, so callers can read which
                        // address was tried even after a failure.
                        ipConnectAddr = ipConnect.Text;

                        // Initialize DCCP Communication
                        bool result = getSettings(connSett, convObj.converterType);
                        // If settings are done then close the form                    
                        if (result)
                        {
                            // getSettings returns false only when the authentication dialog is not
                            // accepted. Connection errors reach the catch below instead.
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                    else
                    {
                        // It is a Fixed Settings converter, so no LAN settings are supported via DCCP.
                        this.DialogResult = DialogResult.Cancel;
                    }
                }
                else if (convName == Resource.otherdevice)
                {
                    // Unfortunately we need to hardcode some Easy Connect Internal names for use here...
                    if (cmbBxDevModels.Text == GlobalData.modelVariantMap.getLatestConvName(ConverterList.SYNC4000CCG.ToString()))
                    {
                        // For the other-device entry, the model combo text is compared with the
                        // latest display name of four converter types. The first match decides
                        // which type is connected. Any other model cancels the dialog.
                        ConnectionSettings connSett =
                            new ConnectionSettings(ipConnect.Text, true, true, true, ConverterList.SYNC4000CCG);
                        ipConnectAddr = ipConnect.Text;

                        // Initialize DCCP Communication
                        bool result = getSettings(connSett, ConverterList.SYNC4000CCG);
                        // If settings are done then close the form                    
                        if (result)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                    else if (cmbBxDevModels.Text == GlobalData.modelVariantMap.getLatestConvName(ConverterList.SYNC4021M2MGateway.ToString()))
                    {
                        ConnectionSettings connSett =
                            new ConnectionSettings(ipConnect.Text, true, true, true, ConverterList.SYNC4021M2MGateway);
                        ipConnectAddr = ipConnect.Text;

                        // Initialize DCCP Communication
                        bool result = getSettings(connSett, ConverterList.SYNC4021M2MGateway);
                        // If settings are done then close the form                    
                        if (result)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                    else if (cmbBxDevModels.Text == GlobalData.modelVariantMap.getLatestConvName(ConverterList.SYNC4000PDC.ToString()))
                    {
                        ConnectionSettings connSett =
                            new ConnectionSettings(ipConnect.Text, true, true, true, ConverterList.SYNC4000PDC);
                        ipConnectAddr = ipConnect.Text;

                        // Initialize DCCP Communication
                        bool result = getSettings(connSett, ConverterList.SYNC4000PDC);
                        // If settings are done then close the form                    
                        if (result)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                    else if (cmbBxDevModels.Text == GlobalData.modelVariantMap.getLatestConvName(ConverterList.SYNC4000Cloud.ToString()))
                    {
                        ConnectionSettings connSett =
                            new ConnectionSettings(ipConnect.Text, true, true, true, ConverterList.SYNC4000Cloud);
                        ipConnectAddr = ipConnect.Text;

                        // Initialize DCCP Communication
                        bool result = getSettings(connSett, ConverterList.SYNC4000Cloud);
                        // If settings are done then close the form                    
                        if (result)
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        else
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                    }

                    // The "Other device" option; settings will be obtained by the ConfigureCommunication.xml file
                    // + EasySet, so no LAN settings are supported via DCCP.
                    else
                        this.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception ex)
            {
                // A name that is neither a listed device nor the other-device entry sets no
                // DialogResult at all, so the form stays open. This catch always cancels.
                this.DialogResult = DialogResult.Cancel;
                MessageBox.Show(ex.Message,
                                Resource.error,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }
        }
        #endregion
        #region getSettings
        /// <summary>
        /// Connects to the address typed in the dialog and reads the LAN data into the public
        /// fields. It then rebuilds the LAN-settings children of devCntlr's converter: interface
        /// objects are added, removed, renamed and saved, and teaming, HSR and PRP objects are
        /// replaced for the eight types that support them. It returns false only when
        /// authentication is declined. Other errors disconnect and rethrow.
        /// </summary>
        public bool getSettings(ConnectionSettings consett, ConverterList converterType)
        {
            try
            {
                // flag turns false only if authentication is declined. It decides whether any
                // device data is read and is the method's return value.
                bool flag = true;
                // The fields are reset first, so a declined authentication leaves empty lists
                // instead of data from an earlier call.
                Interfacelist = new List<string>();
                ipAddress = new List<string>();
                subnet = new List<string>();
                gatewayIp = new List<string>();
                gatewayHot = "";
                gatewayStandby = "";
                defaultName = "";
                dccpCtrlr = new DCCPCommnController();

                // Create a new DCCP Connection Using the Connection Settings
                CommnSettingsParameter commnSettings = new CommnSettingsParameter();

                // The progress form is advanced to 20 with a connecting message before the
                // blocking connect call.
                fclsPrgBar.UpdateProgress(Resource.connectingto + " " + ipConnect.Text, 20);
                commnSettings.IPAddress = ipConnect.Text;
                dccpCtrlr.Connect(consett);

                // Secure connections that also require authentication must pass the authentication
                // dialog before any data is read. Any result other than OK stops the read.
                if (consett.IsSecureCommn && consett.ChkAuthentication)
                {
                    //Added for secured Comm
                    fclsAuthenticate Frm = new fclsAuthenticate(consett);
                    if (Frm.ShowDialog() != DialogResult.OK)
                        flag = false;
                }

                if (flag)
                {
                    // Device data is read before the LAN settings. The getLanSettings call then
                    // replaces all the list fields and names through its out parameters.
                    dccpCtrlr.GetDeviceData(consett);                    
                    dccpCtrlr.getLanSettings(consett, ButtonID.VELDARIO_GET_LAN_SETTINGS, out Interfacelist, out ipAddress, out subnet, out gatewayIp, out defaultName, out gatewayStandby, out gatewayHot );
                    ethcnt = dccpCtrlr.getEthernetcount();

                    // Except on the eight listed models, interface names are rewritten, so "eth0"
                    // becomes "lan0" and the default-route name changes the same way. The
                    // connection is closed here, because no teaming read follows for these models.
                    // This check uses the model the device reports, while the teaming checks below
                    // use the requested converterType.
                    if (consett.ActualDevModel != ConverterList.SYNC3000S12R6 &&
                        consett.ActualDevModel != ConverterList.SYNC3000S12R2 &&
                        consett.ActualDevModel != ConverterList.SYNC3000S12R4 &&
                        consett.ActualDevModel != ConverterList.SYNC3000S12R6PDC &&
                        consett.ActualDevModel != ConverterList.SYNC3000S12R6M2MGateway &&
                        consett.ActualDevModel != ConverterList.SYNC3000S12R4F1 &&
                        consett.ActualDevModel != ConverterList.SYNC3000S12R2F2 &&
                        consett.ActualDevModel != ConverterList.SYNC261)
                    {
                        for (int i = 0; i < Interfacelist.Count; i++)
                        {
                            Interfacelist[i] = Interfacelist[i].Replace("eth", "lan");
                        }
                        defaultName = defaultName.Replace("eth", "lan");
                        dccpCtrlr.DisConnect(consett);
                    }

                    // ModifyParameter both sets the "Eport" cell and pushes the value into the
                    // converter, so the port count is stored on the device object itself.
                    Parameter ethCountParam = (Parameter)devCntlr.ConverterObj.Parameters["Eport"];
                    ModifyParameter(ethCountParam, ethcnt.ToString(), UpdateType.MODIFY);
                    Converter device = devCntlr.ConverterObj;
                    GenericObject lanSettings = device.GetLanSettingsObj();

                    // The LAN-settings object is saved under the converter's parent before its
                    // children are changed. The later edits work on the same object reference.
                    devCntlr.SaveElement(devCntlr.ConverterObj.Parent, lanSettings, true);
                    ObjectController objCtrlr = ObjectController.Instance();
                    // intName is indexed by i < ethcnt below, so Interfacelist must hold at least
                    // ethcnt names or the lookup throws and reaches the catch.
                    String[] intName = Interfacelist.ToArray();
                    // Remove teaming interfaces from converter when csc doesn't support them
                    if (converterType == ConverterList.SYNC3000S12R6 || converterType == ConverterList.SYNC3000S12R4 ||
                        converterType == ConverterList.SYNC3000S12R2 || converterType == ConverterList.SYNC3000S12R6PDC ||
                        converterType == ConverterList.SYNC3000S12R6M2MGateway || converterType == ConverterList.SYNC3000S12R4F1 ||
                        converterType == ConverterList.SYNC3000S12R2F2 || converterType == ConverterList.SYNC261)
                    {
                        // The loop runs backwards so RemoveAt does not shift unvisited items. The
                        // existing teaming, PRP and HSR objects are dropped because they are
                        // recreated from the device below and would otherwise appear twice.
                        for (int i = lanSettings.ChildList.Count - 1; i >= 0; i--)
                        {
                            if (lanSettings.ChildList[i].ElementType == ElementType.Teaming || lanSettings.ChildList[i].ElementType == ElementType.PRPInterface || lanSettings.ChildList[i].ElementType == ElementType.HSRInterface)
                                lanSettings.ChildList.RemoveAt(i);
                        }
                    }

                    //Add new LanInterface From DCCP
                    for (int i = 0; i < Convert.ToInt16(ethcnt); i++)
                    {
                        bool match = false;
                        for (int j = 0; j < lanSettings.ChildList.Count; j++)
                        {
                            if (((Parameter)lanSettings.ChildList[j].Parameters["Name"]).CellValue ==
                                intName[i])
                            {
                                match = true;
                                break;
                            }
                        }
                        if (!match)
                        {
                            objCtrlr.CreateLanInterface(lanSettings, intName[i]);
                        }
                    }

                    //Removing interfaces which are not in dccp
                    for (int i = lanSettings.ChildList.Count - 1; i >= 0; i--)
                    {
                        if (lanSettings.ChildList[i].ElementType ==
                            EasyConnect.GlobalData.ElementType.LanIterface)
                        {
                            if (!Interfacelist.Contains(((Parameter)lanSettings.ChildList[i].Parameters["Name"])
                                .CellValue))
                            {
                                lanSettings.ChildList.RemoveAt(i);
                            }
                        }
                    }

                    // Values are paired by position: the child at index i receives
                    // Interfacelist[i] and the i-th address data. This assumes LAN interface
                    // children come first and in device order. Only indexes below ethcnt, and only
                    // LAN interface children, are updated.
                    for (int i = 0; i < lanSettings.ChildList.Count; i++)
                    {
                        if (i < ethcnt)
                        {
                            if (lanSettings.ChildList[i].ElementType ==
                                EasyConnect.GlobalData.ElementType.LanIterface)
                            {
                                LanInterface lanObj = (LanInterface)lanSettings.ChildList[i];
                                lanObj.Name = Interfacelist[i];
                                SaveInterface(lanObj, i);
                            }
                        }//if close for interfaceList.count.
                    }//for close for totallancinterfaces


                    // Read the teaming, HSR and PRP interfaces from the device
                    if (converterType == ConverterList.SYNC3000S12R6 || converterType == ConverterList.SYNC3000S12R4 ||
                        converterType == ConverterList.SYNC3000S12R2 || converterType == ConverterList.SYNC3000S12R6PDC ||
                        converterType == ConverterList.SYNC3000S12R6M2MGateway || converterType == ConverterList.SYNC3000S12R4F1 ||
                        converterType == ConverterList.SYNC3000S12R2F2 || converterType == ConverterList.SYNC261)
                    {
                        // Each redundancy entry is sorted by its ASCII name, cut at the first NUL.
                        // Names containing "bond" become teaming interfaces, "hsr" HSR and "prp"
                        // PRP, and other names are ignored. A name field without a NUL makes
                        // IndexOf return -1, so Substring throws and the catch below runs.
                        List<DCCPCommnDefinitions.ReduntantIPInf> teamingList = new List<DCCPCommnDefinitions.ReduntantIPInf>();
                        dccpCtrlr.getTeamingConfig(consett, ButtonID.VELDARIO_GET_TEAMING, out teamingList);
                        for (int i = 0; i < teamingList.Count; i++)
                        {
                            ASCIIEncoding asc = new ASCIIEncoding();
                            string s = asc.GetString(teamingList[i].IfName);
                            s = s.Substring(0, s.IndexOf('\0'));
                            if (s.Contains("bond"))
                            {
                                TeamingInterface teamInt = (TeamingInterface)devCntlr.CreatebondInterface(lanSettings, s); 
                                SaveTeamingInterface(teamInt, teamingList[i]);
                            }
                            else if (s.Contains("hsr"))
                            {
                                HSRInterface hsrInt = (HSRInterface)devCntlr.createHSRInterface(lanSettings, s);
                                SaveHSRInterface(hsrInt, teamingList[i]);
                            }
                            else if (s.Contains("prp"))
                            {
                                PRPInterface prpInt = (PRPInterface)devCntlr.createPRPInterface(lanSettings, s);
                                SavePRPInterface(prpInt, teamingList[i]);
                            }
                        }
                        // For these models the connection stays open until after the teaming read,
                        // and is closed here.
                        dccpCtrlr.DisConnect(consett);
                    }
                }
                else
                {
                    // Authentication was declined. The connection opened above is closed, and
                    // false is returned.
                    dccpCtrlr.DisConnect(consett);
                }
                return flag;
            }//End For Try
            catch (Exception ex)
            {
                // The connection is closed before rethrowing, so btnOk_Click's handler shows the
                // message and cancels the dialog.
                dccpCtrlr.DisConnect(consett);
                throw ex;
            }//End For Catch
        }//End getSettings
        #endregion

        #region Save
        /// <summary>
        /// Copies entry i of the four parallel lists into intObj. Default is set to "1" only when
        /// the name equals defaultName. Status becomes Primary, Secondary or None by comparing the
        /// Name parameter's value with gatewayHot, then with gatewayStandby, so the hot gateway
        /// wins if both hold the same name.
        /// </summary>
        private void SaveInterface(LanInterface intObj, int i)
        {
            // ModifyParameter's out list is required by its signature, but it is overwritten on
            // each call and not read.
            List<Parameter> saveList = null;
            Parameter nameParm = (Parameter)intObj.Parameters["Name"];
            Parameter ipParm = (Parameter)intObj.Parameters["Ip"];
            Parameter subnetParm = (Parameter)intObj.Parameters["Subnet"];
            Parameter gatewayParm = (Parameter)intObj.Parameters["Gateway"];
            Parameter statusParm = (Parameter)intObj.Parameters["Status"];
            Parameter defaultParm = (Parameter)intObj.Parameters["Default"];

            intObj.ModifyParameter(nameParm, Interfacelist[i], out saveList, UpdateType.MODIFY);
            intObj.ModifyParameter(ipParm, ipAddress[i], out saveList, UpdateType.MODIFY);
            intObj.ModifyParameter(subnetParm, subnet[i], out saveList, UpdateType.MODIFY);
            intObj.ModifyParameter(gatewayParm, gatewayIp[i], out saveList, UpdateType.MODIFY);

            if (Interfacelist[i] == defaultName)
                intObj.ModifyParameter(defaultParm, "1", out saveList, UpdateType.MODIFY);
            else
                intObj.ModifyParameter(defaultParm, "0", out saveList, UpdateType.MODIFY);

            if (nameParm.CellValue == gatewayHot)
            {
                intObj.ModifyParameter(statusParm, "Primary", out saveList, UpdateType.MODIFY);
            }
            else if (nameParm.CellValue == gatewayStandby)
            {
                intObj.ModifyParameter(statusParm, "Secondary", out saveList, UpdateType.MODIFY);
            }
            else
                intObj.ModifyParameter(statusParm, "None", out saveList, UpdateType.MODIFY);

        }

        /// <summary>
        /// Copies one redundancy entry into a teaming object. Each byte field is decoded as ASCII
        /// and cut at its first NUL. isDefault's first element is stored as text, and the slave
        /// list is converted by TeamingInterface.getSlaveInterfaces.
        /// </summary>
        private void SaveTeamingInterface(TeamingInterface intObj, DCCPCommnDefinitions.ReduntantIPInf teamingInfo)
        {
            List<Parameter> saveList = null;
            ASCIIEncoding asc = new ASCIIEncoding();

            Parameter nameParm = (Parameter)intObj.Parameters["Name"];
            Parameter ipParm = (Parameter)intObj.Parameters["Ip"];
            Parameter subnetParm = (Parameter)intObj.Parameters["Subnet"];
            Parameter gatewayParm = (Parameter)intObj.Parameters["Gateway"];
            Parameter slavesParm = (Parameter)intObj.Parameters["SlaveInterfaces"];
            Parameter defaultParm = (Parameter)intObj.Parameters["Default"];

            string s = string.Empty;
            s = asc.GetString(teamingInfo.IfName);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(nameParm, s, out saveList, UpdateType.MODIFY);

            s = asc.GetString(teamingInfo.BondIp);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(ipParm, s, out saveList, UpdateType.MODIFY);

            s = asc.GetString(teamingInfo.Net);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(subnetParm, s, out saveList, UpdateType.MODIFY);


            s = asc.GetString(teamingInfo.Gate);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(gatewayParm, s, out saveList, UpdateType.MODIFY);

            s = teamingInfo.isDefault[0].ToString();
            intObj.ModifyParameter(defaultParm, s, out saveList, UpdateType.MODIFY);

            intObj.ModifyParameter(slavesParm, TeamingInterface.getSlaveInterfaces(teamingInfo.Slaves), out saveList, UpdateType.MODIFY);
        }

        /// <summary>
        /// Same field mapping as SaveTeamingInterface, applied to an HSR object. The slaves are
        /// also converted with TeamingInterface.getSlaveInterfaces.
        /// </summary>
        private void SaveHSRInterface(HSRInterface intObj, DCCPCommnDefinitions.ReduntantIPInf teamingInfo)
        {
            List<Parameter> saveList = null;
            ASCIIEncoding asc = new ASCIIEncoding();

            Parameter nameParm = (Parameter)intObj.Parameters["Name"];
            Parameter ipParm = (Parameter)intObj.Parameters["Ip"];
            Parameter subnetParm = (Parameter)intObj.Parameters["Subnet"];
            Parameter gatewayParm = (Parameter)intObj.Parameters["Gateway"];
            Parameter slavesParm = (Parameter)intObj.Parameters["SlaveInterfaces"];
            Parameter defaultParm = (Parameter)intObj.Parameters["Default"];

            string s = string.Empty;
            s = asc.GetString(teamingInfo.IfName);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(nameParm, s, out saveList, UpdateType.MODIFY);

            s = asc.GetString(teamingInfo.BondIp);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(ipParm, s, out saveList, UpdateType.MODIFY);

            s = asc.GetString(teamingInfo.Net);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(subnetParm, s, out saveList, UpdateType.MODIFY);


            s = asc.GetString(teamingInfo.Gate);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(gatewayParm, s, out saveList, UpdateType.MODIFY);

            s = teamingInfo.isDefault[0].ToString();
            intObj.ModifyParameter(defaultParm, s, out saveList, UpdateType.MODIFY);

            intObj.ModifyParameter(slavesParm, TeamingInterface.getSlaveInterfaces(teamingInfo.Slaves), out saveList, UpdateType.MODIFY);
        }

        /// <summary>
        /// Same field mapping as SaveTeamingInterface, applied to a PRP object. Every byte field
        /// must contain a NUL for the Substring calls to succeed.
        /// </summary>
        private void SavePRPInterface(PRPInterface intObj, DCCPCommnDefinitions.ReduntantIPInf teamingInfo)
        {
            List<Parameter> saveList = null;
            ASCIIEncoding asc = new ASCIIEncoding();

            Parameter nameParm = (Parameter)intObj.Parameters["Name"];
            Parameter ipParm = (Parameter)intObj.Parameters["Ip"];
            Parameter subnetParm = (Parameter)intObj.Parameters["Subnet"];
            Parameter gatewayParm = (Parameter)intObj.Parameters["Gateway"];
            Parameter slavesParm = (Parameter)intObj.Parameters["SlaveInterfaces"];
            Parameter defaultParm = (Parameter)intObj.Parameters["Default"];

            string s = string.Empty;
            s = asc.GetString(teamingInfo.IfName);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(nameParm, s, out saveList, UpdateType.MODIFY);

            s = asc.GetString(teamingInfo.BondIp);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(ipParm, s, out saveList, UpdateType.MODIFY);

            s = asc.GetString(teamingInfo.Net);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(subnetParm, s, out saveList, UpdateType.MODIFY);

            s = asc.GetString(teamingInfo.Gate);
            s = s.Substring(0, s.IndexOf('\0'));
            intObj.ModifyParameter(gatewayParm, s, out saveList, UpdateType.MODIFY);

            s = teamingInfo.isDefault[0].ToString();
            intObj.ModifyParameter(defaultParm, s, out saveList, UpdateType.MODIFY);

            intObj.ModifyParameter(slavesParm, TeamingInterface.getSlaveInterfaces(teamingInfo.Slaves), out saveList, UpdateType.MODIFY);
        }

        #endregion

        #region btnCancel_Click
        /// <summary>
        /// Close on a modal form leaves DialogResult as Cancel, so callers treat it the same as a
        /// failed read.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region cmbBxDevices_SelectedIndexChanged
        /// <summary>
        /// For a listed device that has a LAN-settings object, the model combo is locked to the
        /// device's converter type. The address is taken from its LAN or VPN IP, according to
        /// cmbBoxIP. The other-device entry unlocks the model combo and leaves the address alone.
        /// Any other name, or a device without LAN settings, is reported in a message box and not
        /// rethrown.
        /// </summary>
        void cmbBxDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GenericObject lanSetings = null;
                // Get Converter Name
                String convName = cmbBxDevices.Text;

                // Check if Converter Name is present in List
                if (convList.ContainsKey(convName))
                {
                    //Get Converter Object
                    Converter convObj = convList[convName];

                    // Get Lan Settings Objects

                    lanSetings = convObj.GetLanSettingsObj();
                    if (lanSetings != null)
                    {
                        cmbBxDevModels.Enabled = false;
                        cmbBxDevModels.Text = GlobalData.modelVariantMap.getLatestConvName(convObj.converterType.ToString());
                        if (cmbBoxIP.Text == Resource.uselanip)
                            ipConnect.Text = convObj.GetLANIP();
                        if (cmbBoxIP.Text == Resource.usevpnip)
                            ipConnect.Text = convObj.GetVPNIP();
                    }
                    else
                    {
                        throw new Exception(Resource.lansettingssnotfoundfor + " " + convName);
                    }
                }
                else
                    if (convName == Resource.otherdevice)
                    {
                        cmbBxDevModels.Enabled = true;
                        //LAN and VPN IP is not applicable for other devices
                    }
                    else
                        throw new Exception(Resource.devicename + " " + convName + " " + Resource.notfound);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                                Resource.error,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region ModifyParameter
        /// <summary>
        /// ModifyParameter
        /// Get the Parmater Object and new value to be updated
        /// Update the corresponding Parameter Object with the newvalue
        /// </summary>
        /// <param name="param">Parameter</param>
        /// <param name="newvalue">string</param>
        /// <returns>bool</returns>
        public bool ModifyParameter(Parameter param, string newXmlValue, UpdateType mode)
        {
            // Both the displayed cell value and the XML text are set before the converter is told
            // of the change. The converter call always passes MODIFY, whatever mode holds, and the
            // method always returns true.
            param.CellValue = newXmlValue;
            param.XmlInnerText = newXmlValue;
            List<Parameter> saveList = new List<Parameter>();
            devCntlr.ConverterObj.ModifyParameter(param, newXmlValue, out saveList, EasyConnect.GlobalData.UpdateType.MODIFY);
            return true;
        }// End ModifyParameter
        #endregion

        private bool validateform()
        {

            if (!EasyConnect.GlobalData.GeneralValidation.isValidIPAddress(ipConnect.Text)
                || EasyConnect.GlobalData.GeneralValidation.isIPAddressZero(ipConnect.Text))
            {
                MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (cmbBxDevModels.Text.Equals(string.Empty))
            {
                MessageBox.Show(Resource.pleaseselectadevice, Resource.devicemodel, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        #region dispose
        /// <summary>
        /// Releases the designer container's components, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Forms Designer generated code
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpBoxLan;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.ComboBox cmbBxDevices;
        private System.Windows.Forms.ComboBox cmbBxDevModels;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private IPAddressControlLib.IPAddressControl ipConnect;
        /// <summary>
        /// Drop-down list holding the LAN and VPN choices in that order. It decides which converter
        /// address the device selection handler copies into ipConnect.
        /// </summary>
        private ComboBox cmbBoxIP;

        /// <summary>
        /// InitializeComponent
        /// Component Initializer.
        /// This Method is called from the Constructor to initialize all the components.
        /// </summary>        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings.getLanSettings));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpBoxLan = new System.Windows.Forms.GroupBox();
            this.cmbBoxIP = new System.Windows.Forms.ComboBox();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.cmbBxDevModels = new System.Windows.Forms.ComboBox();
            this.cmbBxDevices = new System.Windows.Forms.ComboBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.grpBoxLan.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Font = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpBoxLan
            // 
            resources.ApplyResources(this.grpBoxLan, "grpBoxLan");
            this.grpBoxLan.BackgroundImage = null;
            this.grpBoxLan.Controls.Add(this.cmbBoxIP);
            this.grpBoxLan.Controls.Add(this.ipConnect);
            this.grpBoxLan.Controls.Add(this.lblIPAddress);
            this.grpBoxLan.Controls.Add(this.cmbBxDevModels);
            this.grpBoxLan.Controls.Add(this.cmbBxDevices);
            this.grpBoxLan.Controls.Add(this.lblDevice);
            this.grpBoxLan.Font = null;
            this.grpBoxLan.Name = "grpBoxLan";
            this.grpBoxLan.TabStop = false;
            // 
            // cmbBoxIP
            // 
            resources.ApplyResources(this.cmbBoxIP, "cmbBoxIP");
            this.cmbBoxIP.BackgroundImage = null;
            this.cmbBoxIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxIP.Font = null;
            this.cmbBoxIP.FormattingEnabled = true;
            this.cmbBoxIP.Name = "cmbBoxIP";
            // 
            // ipConnect
            // 
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BackgroundImage = null;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipConnect.Font = null;
            this.ipConnect.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Font = null;
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // cmbBxDevModels
            // 
            resources.ApplyResources(this.cmbBxDevModels, "cmbBxDevModels");
            this.cmbBxDevModels.BackgroundImage = null;
            this.cmbBxDevModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevModels.Font = null;
            this.cmbBxDevModels.FormattingEnabled = true;
            this.cmbBxDevModels.Name = "cmbBxDevModels";
            // 
            // cmbBxDevices
            // 
            resources.ApplyResources(this.cmbBxDevices, "cmbBxDevices");
            this.cmbBxDevices.BackgroundImage = null;
            this.cmbBxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevices.Font = null;
            this.cmbBxDevices.FormattingEnabled = true;
            this.cmbBxDevices.Name = "cmbBxDevices";
            this.cmbBxDevices.SelectedIndexChanged += new System.EventHandler(this.cmbBxDevices_SelectedIndexChanged);
            // 
            // lblDevice
            // 
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.Font = null;
            this.lblDevice.Name = "lblDevice";
            // 
            // getLanSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpBoxLan);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "getLanSettings";
            this.grpBoxLan.ResumeLayout(false);
            this.grpBoxLan.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
