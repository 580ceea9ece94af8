/*
 * Shows and edits the IPv4 settings of up to six LAN interfaces of one device, together with a
 * default-interface choice, a primary/secondary port pair and a read-only grid of bonded (team,
 * HSR and PRP) interfaces. Data comes in through one of three constructors: two take an existing
 * LAN-settings object and hand it to DisplayLanSettings, and the third builds a device and model
 * picker whose selection handlers call one of the two DisplayLanSettings overloads. Both overloads
 * fill the six group boxes by position, set which panels are visible and finish with SetFormSize,
 * which shrinks and rearranges the form to match. Saving runs ValidateFormDetails, then
 * setDeviceIp sends the values to the device through a DCCP connection, and only when that returns
 * true does SaveLanSetObject write them back into the object. The fields conv, selectedLanSettObj
 * and ipAddr carry state from display to save, so they must be set before Save is pressed.
 */
using System;
using System.Net;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EasyConnect.AppWrapper;
using EasyConnect.Communication.DCCP;
using static EasyConnect.Communication.DCCP.DCCPCommnDefinitions;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.Properties;
using EasyConnect.SupportControls;

namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings
{
    public partial class fclsLanSettings : Form
    {
        #region Local Variables

        /// <summary>
        /// Read only by the model-only DisplayLanSettings overload, which takes its Interfacelist
        /// as the interface names for the four converter types in its first branch; nothing else in
        /// this class touches it.
        /// </summary>
        getLanSettings lanSettings;
        /// <summary>
        /// The LAN-settings object being edited. Its ChildList holds LanInterface children, which
        /// fill the six slots in order, and Teaming, HSR and PRP children, which fill the grid. It
        /// is null after the model-only display, and then SaveLanSetObject does nothing and
        /// setDeviceIp builds no teaming list.
        /// </summary>
        GenericObject selectedLanSettObj;
        /// <summary>
        /// Device controller for the device that owns the settings; it is passed on to the teaming
        /// dialog. The picker constructor sets it only when a device ID can be derived from the
        /// element key.
        /// </summary>
        DeviceController devcntlr;
        /// <summary>
        /// Maps each device's Name parameter value to its Converter node. InitDeviceDetails fills
        /// it, and the device and IP-source combo handlers look up the selected name here; names
        /// that are not keys, such as the "other device" entry, take the other branches of those
        /// handlers.
        /// </summary>
        Dictionary<string, Converter> convList;

        /// <summary>
        /// Form size right after InitializeComponent, meaning the full layout with every panel
        /// shown. SetFormSize always starts from these and subtracts hidden parts, so repeated
        /// calls do not keep shrinking the form. They must be captured before the first SetFormSize
        /// call changes Height and Width.
        /// </summary>
        int totalHeight;
        int totalWidth;
        int ethVal;

        /// <summary>
        /// Converter type of the displayed object. Only the object overload of DisplayLanSettings
        /// assigns it, and the model-only overload does not, so conv keeps whatever the last object
        /// display set (or the enum default if none ran). Almost every model-specific branch in
        /// display, device configuration and teaming reads it.
        /// </summary>
        ConverterList conv;
        ObjectController objcntlr;
        /// <summary>
        /// Application wrapper singleton; here it supplies the list of device model names for the
        /// model combo.
        /// </summary>
        ECWrapper appWrapperObj;

        //For set ip functionality
        string ipAddr;

        /// <summary>
        /// Designer positions of the six interface group boxes, recorded by
        /// initializeControlPositions before anything moves them. SetFormSize places boxes by these
        /// saved coordinates rather than by their current locations, so the layout can be rebuilt
        /// from scratch each time the interface count changes.
        /// </summary>
        int grpBxInt1X = 0;
        int grpBxInt2X = 0;
        int grpBxInt3X = 0;
        int grpBxInt4X = 0;
        int grpBxInt5X = 0;
        int grpBxInt6X = 0;
        int grpBxInt1Y = 0;
        int grpBxInt2Y = 0;
        int grpBxInt3Y = 0;
        int grpBxInt4Y = 0;
        int grpBxInt5Y = 0;
        int grpBxInt6Y = 0;

        #endregion


        #region Constructor\Destructor
        /// <summary>
        /// Opens the dialog on an existing LAN-settings object without the device picker. The
        /// address field ipAddr is not set here, so setDeviceIp will use a null address if it
        /// reaches the connection step for a listed converter type.
        /// </summary>
        public fclsLanSettings(GenericObject lanSettObj, ConverterList type, DeviceController dev)
        {
            // Designer controls must exist before positions and sizes can be read from them.
            InitializeComponent();
            appWrapperObj = ECWrapper.Instance();
            // Must run before DisplayLanSettings, because DisplayLanSettings ends in SetFormSize,
            // which moves the group boxes away from their designer spots.
            initializeControlPositions();
            totalHeight = Height;
            totalWidth = Width;

            // Empty here because this mode has no device picker; the combo handlers that read it
            // find no keys.
            convList = new Dictionary<string, Converter>();
            devcntlr = dev;

            // With the device panel hidden, SetFormSize subtracts its height, ValidateFormDetails
            // skips the device checks, and setDeviceIp takes the converter from conv and the
            // address from ipAddr instead of from the picker controls.
            pnlDeviceDetails.Visible = false;
            selectedLanSettObj = lanSettObj;
            // Fills all controls from the object, sets conv from type and sizes the form; it has
            // to come last so the captured sizes and positions are the designer ones.
            DisplayLanSettings(lanSettObj, type, UpdateType.MODIFY);

        }

        //Overload for the set ip functionality
        public fclsLanSettings(GenericObject lanSettObj, ConverterList type, DeviceController dev, string ipaddr)
        {
            // Same sequence as the first constructor; the only difference is that the device
            // address is kept for setDeviceIp.
            InitializeComponent();
            appWrapperObj = ECWrapper.Instance();
            initializeControlPositions();
            totalHeight = Height;
            totalWidth = Width;

            convList = new Dictionary<string, Converter>();
            devcntlr = dev;

            // This is the address setDeviceIp connects to whenever the device panel is hidden, so
            // it must be stored before Save can run.
            ipAddr = ipaddr;
            pnlDeviceDetails.Visible = false;
            selectedLanSettObj = lanSettObj;
            DisplayLanSettings(lanSettObj, type, UpdateType.MODIFY);

        }

        /// <summary>
        /// Picker mode: the device panel stays visible, so the user chooses a known device or a
        /// model and the address to connect to. The element key selects which device is
        /// preselected. The second argument is not read in the code shown here.
        /// </summary>
        public fclsLanSettings(string eleKey, ButtonID commnID)
        {
            InitializeComponent();
            appWrapperObj = ECWrapper.Instance();
            initializeControlPositions();

            // Configuration controller singleton; it resolves the device ID to a device
            // controller.
            ConfigurationController confCntrl = ConfigurationController.Instance();
            objcntlr = ObjectController.Instance();

            // Device ID derived from the element key; an empty result leaves devcntlr null and
            // makes InitDeviceDetails fall back to "other device".
            string devClientID = GlobalData.KeyGenerator.GetDeviceID(eleKey);

            //Get the Device controller to which the lan settings node belongs
            if (!String.IsNullOrEmpty(devClientID))
            {
                devcntlr = confCntrl.GetDeviceController(devClientID);
            }

            // Captured before InitDeviceDetails, because setting the device and model combo texts
            // there raises their SelectedIndexChanged handlers, which can call DisplayLanSettings
            // and therefore SetFormSize while the constructor is still running.
            totalHeight = Height;
            totalWidth = Width;
            // Fills the device, model and IP-source combos and selects defaults; the selections
            // trigger the first display of interfaces.
            InitDeviceDetails(eleKey);

            objcntlr = ObjectController.Instance();
        }

        /// <summary>
        /// Records where the designer put each interface box so SetFormSize can reposition boxes
        /// relative to the original layout. It is called once per constructor, before any display
        /// call.
        /// </summary>
        private void initializeControlPositions()
        {
            //Get the location of the groupbox controls from designer.
            grpBxInt1X = grpBxInt1.Location.X;
            grpBxInt2X = grpBxInt2.Location.X;
            grpBxInt3X = grpBxInt3.Location.X;
            grpBxInt4X = grpBxInt4.Location.X;
            grpBxInt5X = grpBxInt5.Location.X;
            grpBxInt6X = grpBxInt6.Location.X;

            grpBxInt1Y = grpBxInt1.Location.Y;
            grpBxInt2Y = grpBxInt2.Location.Y;
            grpBxInt3Y = grpBxInt3.Location.Y;
            grpBxInt4Y = grpBxInt4.Location.Y;
            grpBxInt5Y = grpBxInt5.Location.Y;
            grpBxInt6Y = grpBxInt6.Location.Y;
        }
        #endregion Constructor\Destructor

        #region Methods

        /// <summary>
        /// This Methods initialized the device details.
        /// 
        /// This method gets all the devices that are currently available
        /// and adds them to the device list.
        /// </summary>
        private void InitDeviceDetails(string eleKey)
        {
            // Rebuilds the device list from the configuration; convList is recreated so stale
            // entries from an earlier call cannot remain.
            cmbBxDevices.Items.Clear();
            ConfigurationController confCntrl = ConfigurationController.Instance();
            
            //Need to obtain the information about all the devices present in the
            //Configuration file.
            //Then the information is added to the devices combo box.
            convList = new Dictionary<string, Converter>();
            // Each device node contributes its Name parameter value both as the combo text and as
            // the convList key, so the two stay in step.
            foreach (Converter lanCnvrtNode in confCntrl.GetAllDevices())
            {
                Parameter paramName = (Parameter)lanCnvrtNode.Parameters["Name"];
                // When two devices share a name, the first one wins and later ones are neither
                // listed nor reachable from the combo.
                if (!convList.ContainsKey(paramName.CellValue))
                {
                    convList.Add(paramName.CellValue, lanCnvrtNode);
                    cmbBxDevices.Items.Add(paramName.CellValue);
                }
            }

            //Add the "Other device" to the list.
            cmbBxDevices.Items.Add(Resource.otherdevice);

            //Get all devive models
            cmbBxDevModels.Items.Clear();
            // Model names come from the application wrapper in the order it returns them; that
            // order decides what index 0 means in the fallback further down.
            foreach (string strDevModel in appWrapperObj.EC_getLatestDeviceModelList())
            {
                cmbBxDevModels.Items.Add(strDevModel);
            }

            // The IP-source combo always has two entries, LAN at index 0 and VPN at index 1; the
            // handlers compare the text against these same resource strings.
            cmbBxIp.Items.Clear();
            cmbBxIp.Items.Add(Resource.uselanip);
            cmbBxIp.Items.Add(Resource.usevpnip);

            //Select the device always. (Based on the node / device that is selected)
            // eg. : if a node that belongs to a device A is selected then by default 
            // device A is selected.
            string devClientID = KeyGenerator.GetDeviceID(eleKey);
            // Preselects the device that owns the node the dialog was opened from, matched by
            // device ID rather than by name. Example: key of a node under device A yields A's ID;
            // the first convList entry whose element key yields the same ID becomes the combo
            // text.
            if (!String.IsNullOrEmpty(devClientID))
            {
                foreach (KeyValuePair<string, Converter> pair in convList)
                {
                    // Compares IDs derived from both keys, so any node key inside a device's
                    // subtree matches that device.
                    if (KeyGenerator.GetDeviceID(pair.Value.Elementkey) == devClientID)
                    {
                        // Setting Text to a listed item changes the selection and raises
                        // cmbBxDevices_SelectedIndexChanged, which displays that device's LAN
                        // settings and locks the model combo.
                        cmbBxDevices.Text = pair.Key;
                        break;
                    }
                }
            }

            // With no match, "other device" is selected; its handler enables the model combo so
            // the model choice below can drive the display.
            if (String.IsNullOrEmpty(cmbBxDevices.Text))
                cmbBxDevices.Text = Resource.otherdevice;

            //Always select the devmodel based on the last used device model
            if (String.IsNullOrEmpty(cmbBxDevModels.Text)) {
                // Last connected model from the user settings is mapped to a model name and then
                // to its latest variant name. That name is used only if it is in the list and not
                // one of the fixed excluded names; otherwise the first model is taken, which
                // requires the model list to be non-empty. Setting the text raises the model
                // handler, which in "other device" mode calls the model-only DisplayLanSettings.
                int lastUsedModel = EasyConnect.Properties.Settings.Default.LastConnectedModel;
                string latestModelName = EasyConnect.GlobalData.modelVariantMap.getLatestConvName(Convert.ToString(EasyConnect.GlobalData.GatewayNames.GetDevModel(lastUsedModel)));
                if (cmbBxDevModels.Items.Contains(latestModelName) &&
                	latestModelName != "SYNC4000-PDC" &&
                	latestModelName != "SYNC4011-Control Center Gateway" &&
                	latestModelName != "SYNC4021-M2MGateway" &&
                	latestModelName != "SYNC3000-S12R6" &&
                	latestModelName != "SYNC3000-S12R6-PDC" &&
                    latestModelName != "SYNC3000-S12R6-M2MGateway"
                    )
                    cmbBxDevModels.Text = latestModelName;
                else
                    cmbBxDevModels.Text = Convert.ToString(cmbBxDevModels.Items[0]);
            }

            // Defaults the IP source to the LAN entry; the handler then copies the chosen device's
            // LAN IP into the connect field, or does nothing for "other device".
            if(String.IsNullOrEmpty(cmbBxIp.Text))
                cmbBxIp.Text = Convert.ToString(cmbBxIp.Items[0]);
        }


        /// <summary>
        /// This method modifies the form size(hides all the unwanted controls)
        /// based on the content.
        /// </summary>
        private void SetFormSize()
        {
            //Find the total height required.
            int heightTaken = totalHeight;

            // Height and width start from the full designer size and only go down. Worked example
            // with three interfaces and the device panel hidden: height loses the device panel;
            // width loses grpBxInt5.Width + 15 because box 2 is visible and box 5 is not; final
            // Width is that value plus 25.
            int widthTaken = totalWidth;

            // Hidden panels give back their full height; each check is independent, so any
            // combination subtracts the sum.
            if (!pnlDeviceDetails.Visible)
                heightTaken = heightTaken - pnlDeviceDetails.Height;

            if (!pnlCmnIntDet.Visible)
                heightTaken = heightTaken - pnlCmnIntDet.Height;

            // With neither interfaces nor port redundancy, three box heights are taken off and
            // Save is disabled, since nothing could be sent or validated.
            if (!grpBxInterfaces.Visible && !pnlPortRedundancy.Visible)
            {
                heightTaken = heightTaken - (grpBxPortRedendancy.Height + grpBxInt1.Height + grpBxInt5.Height);
                btnSave.Enabled = false;
            }
            else
            {
                // Boxes 3 and 4 form a row, so hiding box 3 (fewer than three interfaces) removes
                // one row height.
                if (!grpBxInt3.Visible)
                    heightTaken = heightTaken - grpBxInt3.Height;

                // Two to four interfaces leave the column holding box 5 empty, so its width plus a
                // 15-pixel gap is removed.
                if (grpBxInt2.Visible && !grpBxInt5.Visible)
                    widthTaken = widthTaken - (grpBxInt5.Width + 15);

                btnSave.Enabled = true;
            }

            // One interface (or none) drops half of box 2's width and all of box 5's width,
            // leaving room for a single centred box.
            if (!grpBxInt2.Visible && !grpBxInt5.Visible)
                widthTaken = widthTaken - (grpBxInt2.Width / 2 + grpBxInt5.Width);
                      
            //Set the form size
            this.Height = heightTaken;
            // Adds a fixed 25-pixel allowance on top of the computed width.
            this.Width = widthTaken + 25;

            //Rearrange the interface port controls
            if(grpBxInt2.Visible && grpBxInt5.Visible)
            {
	            //Change the position of grpBxInt5 to grpBxInt3
	            grpBxInt1.SetBounds(grpBxInt1X, grpBxInt1Y, grpBxInt1.Width, grpBxInt1.Height);
	            grpBxInt2.SetBounds(grpBxInt2X, grpBxInt2Y, grpBxInt2.Width, grpBxInt2.Height);
                grpBxInt6.SetBounds(grpBxInt6X, grpBxInt6Y, grpBxInt6.Width, grpBxInt6.Height);
	            grpBxInt3.SetBounds(grpBxInt5X, grpBxInt5Y, grpBxInt3.Width, grpBxInt3.Height);
	            grpBxInt4.SetBounds(grpBxInt3X, grpBxInt3Y, grpBxInt4.Width, grpBxInt4.Height);
	            grpBxInt5.SetBounds(grpBxInt4X, grpBxInt4Y, grpBxInt5.Width, grpBxInt5.Height);
            }
            else if (grpBxInt2.Visible && !grpBxInt5.Visible)
            {
                //Change the position of grpBxInt5 to grpBxInt3
                grpBxInt1.SetBounds(grpBxInt1X, grpBxInt1Y, grpBxInt1.Width, grpBxInt1.Height);
                grpBxInt3.SetBounds(grpBxInt3X, grpBxInt3Y, grpBxInt3.Width, grpBxInt3.Height);
                grpBxInt4.SetBounds(grpBxInt4X, grpBxInt4Y, grpBxInt4.Width, grpBxInt4.Height);

            }
            else
            {
                //Change the position of grpBxInt1 to middle.
            	int formCenterX = 92;
            	int groupBoxInt1CenterY = 46;
                
                grpBxInt1.SetBounds(formCenterX, groupBoxInt1CenterY ,grpBxInt1.Width, grpBxInt1.Height);
            }
            
            //Display this form window in the center of the screen.
            CenterToScreen();
        }


        /// <summary>
        /// This method display the lan settings object in the UI form.
        /// </summary>
        /// <param name="lanSettObj"></param>
        public void DisplayLanSettings(GenericObject lanSettObj, ConverterList type, UpdateType updateVal)
        {
            // Stored first so that later steps (teaming grid, save) work on the object being
            // displayed.
            this.selectedLanSettObj = lanSettObj;

            //Clear all existing juck
            cmbBxDefInt.Items.Clear();
            // Primary, secondary and default lists are rebuilt from scratch, so switching devices
            // cannot leave names from the previous device.
            cmbBxPrimary.Items.Clear();
            cmbBxSecondary.Items.Clear();
            // conv must be set before the model-specific checks below and before
            // displayTeamingInterfaces, which reads it.
            conv = type;

            //Display the name and IP of all the interfaces
            List<LanInterface> lanIntList = new List<LanInterface>();

            // Only LanInterface children are taken, in ChildList order; that order decides which
            // slot each interface fills. Team, HSR and PRP children are left for the grid.
            foreach (GenericObject intObj in lanSettObj.ChildList)
            {
                if (intObj.ElementType == ElementType.LanIterface)
                {
                    lanIntList.Add((LanInterface)intObj);
                }
            }


            //Make the group box and the Ports panel invisible, if there are no interfaces to SYNC4000
            if (lanIntList.Count < 1)
            {
                // Without interfaces the whole interface area is hidden, which SetFormSize then
                // treats as the no-interface case.
                grpBxInterfaces.Visible = false;
                pnlInt.Visible = false;
            }
            else
            {
                grpBxInterfaces.Visible = true;
                pnlInt.Visible = true;
            }


            // Visibility is cumulative: box n is shown only when at least n interfaces exist, so a
            // visible box always has every lower-numbered box visible too. Interfaces beyond the
            // sixth get no box and are neither shown nor sent.
            grpBxInt1.Visible = lanIntList.Count >= 1;
            grpBxInt2.Visible = lanIntList.Count >= 2;
            grpBxInt3.Visible = lanIntList.Count >= 3;
            grpBxInt4.Visible = lanIntList.Count >= 4;
            grpBxInt5.Visible = lanIntList.Count >= 5;
            grpBxInt6.Visible = lanIntList.Count >= 6;
            // The default-interface choice only matters with two or more interfaces.
            pnlCmnIntDet.Visible = lanIntList.Count >= 2;

            //##SYNC4000
            if (conv == ConverterList.SYNC2000S4R2     ||
                conv == ConverterList.SYNC3000S12R6X   || 
            	conv == ConverterList.SYNC3000S12R6    ||
            	conv == ConverterList.SYNC3000S12R4F1  ||
                conv == ConverterList.SYNC3000S12R2F2  ||
            	conv == ConverterList.SYNC3000S12R4    ||
            	conv == ConverterList.SYNC3000S12R2    ||
            	conv == ConverterList.SYNC3000S12R6PDC ||
            	conv == ConverterList.SYNC261          ||
                conv == ConverterList.SYNC3000S12R6M2MGateway ||
                conv == ConverterList.SYNC4000KPDCX
            	)
            {
                // For the listed converter types the primary/secondary panel is hidden whatever
                // the interface count.
                pnlPortRedundancy.Visible = false;
            }
            else
            {
                // For other types the port pair needs at least two interfaces to choose from.
                pnlPortRedundancy.Visible = lanIntList.Count >= 2;
            }

             // for SYNC4000S12R6 / SYNC4000S12R4 / SYNC4000S12R2 / SYNC4000S12R6PDC / SYNC261 display Port Group Configuration tab. 
            if( conv == ConverterList.SYNC3000S12R6     ||
                conv == ConverterList.SYNC3000S12R4F1   ||
                conv == ConverterList.SYNC3000S12R2F2   ||
                conv == ConverterList.SYNC3000S12R4     ||
                conv == ConverterList.SYNC3000S12R2     ||
                conv == ConverterList.SYNC3000S12R6PDC  ||
                conv == ConverterList.SYNC3000S12R6M2MGateway  ||
                conv == ConverterList.SYNC261
                )
            {
            	// The bonded-interface grid and its configure button are shown only for the listed
            	// types; the same list decides later whether displayTeamingInterfaces runs.
            	pnlTeaming.Visible = true;
            }
            else
            {
               	pnlTeaming.Visible = false; 
            }

            // count is the 1-based slot number; defInt collects the default interface name; status
            // keeps the first interface's Status value for the fallback below.
            int count = 0;
            string defInt = string.Empty;
            string status = string.Empty;

            //Checking for Lan Interface object
            foreach (LanInterface intObj in lanIntList)
            {

                count++;

                // Values are read from the named parameters; Default is read from its XML inner
                // text rather than CellValue, and that text may hold "1" or an interface name
                // depending on the model.
                string intName = ((Parameter)intObj.Parameters["Name"]).CellValue;
                string intIp = ((Parameter)intObj.Parameters["Ip"]).CellValue;
                string intSubnet = ((Parameter)intObj.Parameters["Subnet"]).CellValue;
                string gateway = ((Parameter)intObj.Parameters["Gateway"]).CellValue;
                string statusInt = ((Parameter)intObj.Parameters["Status"]).CellValue;
                string defIntStatus = ((Parameter)intObj.Parameters["Default"]).XmlInnerText;

                // Default-interface candidates depend on the model: this group may pick eth0 to
                // eth3 and hsr0, the next group only eth0 and eth1, and any type outside the
                // exclusion list below offers every interface name.
                if ((conv == ConverterList.SYNC3000S12R6       ||
                     conv == ConverterList.SYNC3000S12R4F1     ||
                     conv == ConverterList.SYNC3000S12R2F2     ||
                     conv == ConverterList.SYNC3000S12R4       ||
                     conv == ConverterList.SYNC3000S12R6PDC    ||
                     conv == ConverterList.SYNC3000S12R6M2MGateway) &&
                    (intName == "eth0" || intName == "eth1"  || intName == "eth2"  || intName == "eth3"   || intName == "hsr0"))
                {
                    cmbBxDefInt.Items.Add(intName);
                }

                if ((conv == ConverterList.SYNC3000S12R2 ||
                     conv == ConverterList.SYNC261) &&
                    (intName == "eth0" || intName == "eth1"))
                {
                    cmbBxDefInt.Items.Add(intName);
                }

                // Types not in this exclusion list add every interface to the default candidates,
                // independently of the two name-filtered rules above.
                if (conv != ConverterList.SYNC3000S12R6       &&
                    conv != ConverterList.SYNC3000S12R4       &&
                    conv != ConverterList.SYNC3000S12R2       &&
                    conv != ConverterList.SYNC3000S12R6PDC    &&
                    conv != ConverterList.SYNC3000S12R6M2MGateway )
                {
                    cmbBxDefInt.Items.Add(intName);
                }

                // Every interface is first added to both port lists; the trimming after the loop
                // cuts them down.
                cmbBxPrimary.Items.Add(intName);
                cmbBxSecondary.Items.Add(intName);

                //##SYNC4000
                if ((defIntStatus == "1") || 
                    ((conv == ConverterList.SYNC4000CCG          || conv == ConverterList.SYNC4000PDC           ||
                      conv == ConverterList.SYNC4021M2MGateway   || conv == ConverterList.SYNC3000S12R6         ||
                      conv == ConverterList.SYNC3000S12R4F1      || conv == ConverterList.SYNC3000S12R2F2       ||
                      conv == ConverterList.SYNC3000S12R4        || conv == ConverterList.SYNC3000S12R2         ||
                      conv == ConverterList.SYNC3000S12R6PDC     || conv == ConverterList.SYNC3000S12R6M2MGateway ||
                      conv == ConverterList.SYNC261              || conv == ConverterList.SYNC4000Cloud) &&
                     defIntStatus == intName))
                {
                    // An interface becomes the default when its Default text is "1", or, for the
                    // listed types, when the Default text equals its own name. When several match,
                    // the last one in order wins. Example: eth0 has "0", eth1 has "1", so defInt
                    // ends as eth1.
                    defInt = intName;
                }


                //If the sync4000 is lan1 lan2 or lan3, set the combo boxes based on
                //that
                if ((statusInt == "Primary") &&
                    (conv == ConverterList.SYNC4000CCG          || conv == ConverterList.SYNC4000PDC      || conv == ConverterList.SYNC4021M2MGateway ||
                     conv == ConverterList.SYNC3000S12R6        || conv == ConverterList.SYNC3000S12R4F1  || conv == ConverterList.SYNC3000S12R2F2    ||
                     conv == ConverterList.SYNC3000S12R4        || conv == ConverterList.SYNC3000S12R2    || conv == ConverterList.SYNC3000S12R6PDC   ||
                     conv == ConverterList.SYNC3000S12R6M2MGateway || conv == ConverterList.SYNC261   || conv == ConverterList.SYNC4000Cloud)) 
                {
                    // A stored Status of "Primary" is shown in the primary combo for the listed
                    // types.
                    cmbBxPrimary.SelectedText = intName;
                }

                if ((statusInt == "Secondary") &&
                    (conv == ConverterList.SYNC4000CCG          || conv == ConverterList.SYNC4000PDC      || conv == ConverterList.SYNC4000Cloud     ||
                     conv == ConverterList.SYNC4021M2MGateway   || conv == ConverterList.SYNC3000S12R6    || conv == ConverterList.SYNC3000S12R4     ||
                     conv == ConverterList.SYNC3000S12R2        || conv == ConverterList.SYNC3000S12R6PDC || conv == ConverterList.SYNC3000S12R6M2MGateway ||
                     conv == ConverterList.SYNC3000S12R4F1      || conv == ConverterList.SYNC3000S12R2F2  || conv == ConverterList.SYNC261))
                {
                    // Same rule for "Secondary" and the secondary combo, with its own list of
                    // types.
                    cmbBxSecondary.SelectedText = intName;
                }


                // Slot n receives the nth interface's name and its IP, subnet and gateway. Only
                // the first interface's status is kept, because the fallback below uses it
                // together with lblInt1.
                if (count == 1)
                {
                    lblInt1.Text = intName;
                    ipInt1Ip.Text = intIp;
                    ipInt1Subnet.Text = intSubnet;
                    ipInt1Gateway.Text = gateway;

                    status = statusInt;
                }
                if (count == 2)
                {
                    lblInt2.Text = intName;
                    ipInt2Ip.Text = intIp;
                    ipInt2Subnet.Text = intSubnet;
                    ipInt2Gateway.Text = gateway;
                }
                if (count == 3)
                {
                    lblInt3.Text = intName;
                    ipInt3Ip.Text = intIp;
                    ipInt3Subnet.Text = intSubnet;
                    ipInt3Gateway.Text = gateway;
                }
                if (count == 4)
                {
                    lblInt4.Text = intName;
                    ipInt4Ip.Text = intIp;
                    ipInt4Subnet.Text = intSubnet;
                    ipInt4Gateway.Text = gateway;
                }
                if (count == 5)
                {
                    lblInt5.Text = intName;
                    ipInt5Ip.Text = intIp;
                    ipInt5Subnet.Text = intSubnet;
                    ipInt5Gateway.Text = gateway;
                }
                if (count == 6)
                {
                    lblInt6.Text = intName;
                    ipInt6Ip.Text = intIp;
                    ipInt6Subnet.Text = intSubnet;
                    ipInt6Gateway.Text = gateway;
                }

            }

            // Selects the default found above; when none matched, defInt is empty and the combo
            // shows nothing.
            cmbBxDefInt.Text = defInt;

            // if no port group has been selected then ...
            if ((conv == ConverterList.SYNC4000CCG || conv == ConverterList.SYNC4000PDC || 
                 conv == ConverterList.SYNC4000Cloud || conv == ConverterList.SYNC4021M2MGateway) && 
                 cmbBxPrimary.Text == string.Empty && cmbBxSecondary.Text == string.Empty) {
                     // If neither port combo has a value, port redundancy is unchecked; the
                     // CheckedChanged handler only runs when this actually changes the state.
                     chkBxPortRedundancy.Checked = false;
             }

            if ((conv== ConverterList.SYNC3000S12R6    || conv == ConverterList.SYNC3000S12R4 || conv == ConverterList.SYNC3000S12R2 || 
                 conv == ConverterList.SYNC3000S12R6PDC || conv == ConverterList.SYNC3000S12R6M2MGateway || conv == ConverterList.SYNC3000S12R4F1  || 
                 conv == ConverterList.SYNC3000S12R2F2  || 
                 conv == ConverterList.SYNC261) && 
                 cmbBxPrimary.Text == string.Empty && cmbBxSecondary.Text == string.Empty) {
                // Same rule for the second group of types.
                chkBxPortRedundancy.Checked = false;
            }
            
            // if default interface is empty  and current converter is not SYNC4000CCG/ PDC and port group has more than one interface
            if (cmbBxDefInt.Text == string.Empty && 
                conv  != ConverterList.SYNC4000CCG && 
                conv  != ConverterList.SYNC4000PDC && 
                conv  != ConverterList.SYNC4000Cloud &&
                conv  != ConverterList.SYNC4021M2MGateway)
            {
                // Fallback used only when no default interface was found and the type is not one
                // of the four excluded ones: if there are at least two port candidates, the first
                // interface's status decides. Example: lblInt1 is eth0 with status "Primary";
                // checking the box enables the port combos and clears the default combo, then
                // selecting eth0 as primary fires cmbBxPrimary_SelectedIndexChanged, which selects
                // eth1 as secondary.
                if (cmbBxPrimary.Items.Count > 1)
                {
                    if (status == "Primary")
                    {
                        chkBxPortRedundancy.Checked = true;
                        cmbBxPrimary.Text = lblInt1.Text;
                    }
                    else if (status == "Secondary")
                    {
                        // Mirror case: the first interface becomes secondary and the primary
                        // handler chain picks the other entry.
                        chkBxPortRedundancy.Checked = true;
                        cmbBxSecondary.Text = lblInt1.Text;
                    }
                }
            }


            //Remove eth2 and eth3 from primary/secondary list
            if (cmbBxPrimary.Items.Count > 2)
            {
                // Port lists are cut by index, removing index 3 before index 2 so the second
                // removal still points at the right item. Example: eth0..eth3 leaves eth0, eth1;
                // three entries lose index 2; five entries eth0..eth4 lose eth3 and eth2 and keep
                // eth0, eth1, eth4.
                if (cmbBxPrimary.Items.Count > 3)
                {
                    cmbBxPrimary.Items.RemoveAt(3);
                    cmbBxPrimary.Items.RemoveAt(2);
                }
                else
                {
                    cmbBxPrimary.Items.RemoveAt(2);
                }
            }

            // Identical trimming for the secondary list, so both lists keep the same entries at
            // the same indexes, which the primary and secondary handlers rely on.
            if (cmbBxSecondary.Items.Count > 2)
            {
                if (cmbBxSecondary.Items.Count > 3)
                {
                    cmbBxSecondary.Items.RemoveAt(3);
                    cmbBxSecondary.Items.RemoveAt(2);
                }
                else
                {
                    cmbBxSecondary.Items.RemoveAt(2);
                }
            }


            fillInterfaceDefaultValues();
            
            // for SYNC4000S12R6 / SYNC4000S12R4 / SYNC4000S12R2 / SYNC4000S12R6PDC display Port Group Configuration tab. 
            if( conv == ConverterList.SYNC3000S12R6     ||
                conv == ConverterList.SYNC3000S12R4     ||
                conv == ConverterList.SYNC3000S12R2     ||
                conv == ConverterList.SYNC3000S12R6PDC  ||
                conv == ConverterList.SYNC3000S12R6M2MGateway  ||
                conv == ConverterList.SYNC3000S12R4F1   ||
                conv == ConverterList.SYNC3000S12R2F2   ||
                conv == ConverterList.SYNC261
                )
            {
                // Refills the bond grid and rebuilds the default-interface list with bond-aware
                // rules, replacing the candidates added above; selectedLanSettObj is non-null
                // here, which displayTeamingInterfaces needs.
                displayTeamingInterfaces();
            }
            
            // Resizes and rearranges the form for the visibility flags set above.
            SetFormSize();
        }


        /// <summary>
        /// This method display the interfaces in the UI form for a converter whose object
        /// is not available.
        /// </summary>
        /// <param name="type"></param>
        public void DisplayLanSettings(ConverterList type)
        {
            // No object backs this display, so Save sends settings to the device but stores
            // nothing, and no teaming list is built.
            selectedLanSettObj = null;

            //Clear all existing juck
            cmbBxDefInt.Items.Clear();
            // Lists are rebuilt from the model's interface names rather than from an object.
            cmbBxPrimary.Items.Clear();
            cmbBxSecondary.Items.Clear();


            //Get the interfaces for the given model
            string[] oDevLanObj;
            // For these four types the names come from lanSettings; for all others the
            // gateway-interface table for the type name supplies them.
            if (type == ConverterList.SYNC4000CCG || type== ConverterList.SYNC4000PDC ||
                type == ConverterList.SYNC4000Cloud || type == ConverterList.SYNC4021M2MGateway)
            {
                oDevLanObj = lanSettings.Interfacelist.ToArray();
            }
            else
            {
                oDevLanObj = GatewayNames.GetGatewayInterfaces(Convert.ToString(type), null);    
            }

            
            // Every name becomes a default candidate and a slot label; the IP boxes are not
            // cleared, so they keep values from an earlier display until
            // fillInterfaceDefaultValues replaces any that are 0.0.0.0.
            int intCount = 0;
            foreach (string interf in oDevLanObj)
            {
                cmbBxDefInt.Items.Add(interf);
                intCount++;
                if (intCount == 1)
                {
                    lblInt1.Text = interf;
                }
                if (intCount == 2)
                {
                    lblInt2.Text = interf;
                }
                if (intCount == 3)
                {
                    lblInt3.Text = interf;
                }
                if (intCount == 4)
                {
                    lblInt4.Text = interf;
                }
                if (intCount == 5)
                {
                    lblInt5.Text = interf;
                }
                if (intCount == 6)
                {
                    lblInt6.Text = interf;
                }
            }


            //Make the group box and the Ports panel invisible, if there are no interfaces to SYNC4000
            if (oDevLanObj.Length < 1)
            {
                // Same visibility rules as the object overload, driven by the number of names
                // instead of interface objects.
                grpBxInterfaces.Visible = false;
                pnlInt.Visible = false;
            }
            else
            {
                grpBxInterfaces.Visible = true;
                pnlInt.Visible = true;
            }


            // Boxes are shown cumulatively by name count, as in the object overload.
            grpBxInt1.Visible = oDevLanObj.Length >= 1;
            grpBxInt2.Visible = oDevLanObj.Length >= 2;
            grpBxInt3.Visible = oDevLanObj.Length >= 3;
            grpBxInt4.Visible = oDevLanObj.Length >= 4;
            grpBxInt5.Visible = oDevLanObj.Length >= 5;
            grpBxInt6.Visible = oDevLanObj.Length >= 6;
            pnlCmnIntDet.Visible = oDevLanObj.Length >= 2;
            // These three types never show the port pair; the others show it only with two or more
            // names.
            if (type == ConverterList.SYNC2000S4R2 || type == ConverterList.SYNC3000S12R6X || type == ConverterList.SYNC4000KPDCX)
                pnlPortRedundancy.Visible = false;
            else
                pnlPortRedundancy.Visible = oDevLanObj.Length >= 2;
            
            if (    type == ConverterList.SYNC3000S12R6        ||
                    type == ConverterList.SYNC3000S12R6PDC     ||
                    type == ConverterList.SYNC3000S12R6M2MGateway  ||
                    type == ConverterList.SYNC3000S12R4F1      ||
                    type == ConverterList.SYNC3000S12R2F2      ||
                    conv == ConverterList.SYNC3000S12R4        ||
                    conv == ConverterList.SYNC3000S12R2        ||
                    conv == ConverterList.SYNC261
                )
            {
                pnlTeaming.Visible = true;
            }
            else
            {
                pnlTeaming.Visible = false;
                
            }

            //If two interface pairs are available...display it
            if (oDevLanObj.Length > 1)
            {
                // Only the first two names are offered as ports, which guarantees the two-item
                // lists the primary and secondary handlers index into.
                cmbBxPrimary.Items.Add(oDevLanObj[0]);
                cmbBxPrimary.Items.Add(oDevLanObj[1]);
                cmbBxSecondary.Items.Add(oDevLanObj[0]);
                cmbBxSecondary.Items.Add(oDevLanObj[1]);
            }

            // Fills default addresses before sizing, so the visible boxes never show 0.0.0.0.
            fillInterfaceDefaultValues();
            SetFormSize();
        }


        /// <summary>
        /// This methods the default values for the interface IPs . Subnets and Gateways.
        /// </summary>
        private void fillInterfaceDefaultValues()
        {
            if (ipInt1Ip.Text == "0.0.0.0")
            {
                ipInt1Ip.Text = "192.168.0.121";
                ipInt1Subnet.Text = "255.255.255.0";
                ipInt1Gateway.Text = "192.168.0.1";

            }
            // Slot 2 uses the 192.168.1.x network so its default does not collide with slot 1 in
            // IsIpAndSubnetRepeating.
            if (ipInt2Ip.Text == "0.0.0.0")
            {
                ipInt2Ip.Text = "192.168.1.121";
                ipInt2Subnet.Text = "255.255.255.0";
                ipInt2Gateway.Text = "192.168.1.1";

            }
            if (ipInt3Ip.Text == "0.0.0.0")
            {
                ipInt3Ip.Text = "192.168.2.121";
                ipInt3Subnet.Text = "255.255.255.0";
                ipInt3Gateway.Text = "192.168.2.1";

            }
            if (ipInt4Ip.Text == "0.0.0.0")
            {
                ipInt4Ip.Text = "192.168.3.121";
                ipInt4Subnet.Text = "255.255.255.0";
                ipInt4Gateway.Text = "192.168.3.1";

            }
            if (ipInt5Ip.Text == "0.0.0.0")
            {
                ipInt5Ip.Text = "192.168.4.121";
                ipInt5Subnet.Text = "255.255.255.0";
                ipInt5Gateway.Text = "192.168.4.1";

            }
            if (ipInt6Ip.Text == "0.0.0.0")
            {
                ipInt6Ip.Text = "192.168.5.121";
                ipInt6Subnet.Text = "255.255.255.0";
                ipInt6Gateway.Text = "192.168.5.1";

            }
        }

        /// <summary>
        /// This method saves the object.
        /// </summary>
        private void SaveLanSetObject()
        {
            // Without a backing object there is nothing to store, so the whole method is skipped.
            if (this.selectedLanSettObj != null)
            {
                // Marks the configuration as modified so the application knows it has unsaved
                // changes.
                EasyConnect.GlobalData.ApplicationData.IsConfigSaved = false;
                List<Parameter> modifiedList;
                // Progress is (i * 100) / count in integer arithmetic; with 4 children, i = 1
                // reports 25. An empty ChildList skips the loop, so no division by zero happens.
                int count = selectedLanSettObj.ChildList.Count;
                for (int i = 0; i < selectedLanSettObj.ChildList.Count; i++)
                {
                    EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.savingtheinterfaces, (i * 100) / count);

                    // Children that are not interfaces are skipped but still use up an index, so
                    // slot n is written to child n-1; interfaces must occupy the first positions
                    // for the boxes to line up with the objects they came from.
                    if (selectedLanSettObj.ChildList[i].ElementType == ElementType.LanIterface)
                    {
                        LanInterface lanInt = (LanInterface)selectedLanSettObj.ChildList[i];
                        Parameter intName = (Parameter)lanInt.Parameters["Name"];
                        Parameter intIp = (Parameter)lanInt.Parameters["Ip"];
                        Parameter intSub = (Parameter)lanInt.Parameters["Subnet"];
                        Parameter gateway = (Parameter)lanInt.Parameters["Gateway"];
                        Parameter status = (Parameter)lanInt.Parameters["Status"];
                        Parameter def = (Parameter)lanInt.Parameters["Default"];
                      
                        string defIntStatus;

                        // Slot 1 writes IP, subnet, gateway, Default ("1" only when its name
                        // equals the default combo text) and Status, which is Primary or Secondary
                        // if its name is chosen in a port combo and None otherwise.
                        if (i == 0)
                        {
                            lanInt.ModifyParameter(intIp, ipInt1Ip.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(intSub, ipInt1Subnet.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(gateway, ipInt1Gateway.Text, out modifiedList, UpdateType.MODIFY);


                            // An empty default combo, for example while port redundancy is
                            // checked, makes every interface get "0".
                            defIntStatus = intName.CellValue == cmbBxDefInt.Text ? "1" : "0";
                            lanInt.ModifyParameter(def, defIntStatus, out modifiedList, UpdateType.MODIFY);

                            if (intName.CellValue == cmbBxPrimary.Text)
                            {
                                lanInt.ModifyParameter(status, "Primary", out modifiedList, UpdateType.MODIFY);
                            }
                            else if (intName.CellValue == cmbBxSecondary.Text)
                            {
                                lanInt.ModifyParameter(status, "Secondary", out modifiedList, UpdateType.MODIFY);
                            }
                            else
                            {
                                lanInt.ModifyParameter(status, "None", out modifiedList, UpdateType.MODIFY);
                            }

                        }
                        if (i == 1)
                        {
                            lanInt.ModifyParameter(intIp, ipInt2Ip.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(intSub, ipInt2Subnet.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(gateway, ipInt2Gateway.Text, out modifiedList, UpdateType.MODIFY);

                            defIntStatus = intName.CellValue == cmbBxDefInt.Text ? "1" : "0";
                            lanInt.ModifyParameter(def, defIntStatus, out modifiedList, UpdateType.MODIFY);

                            if (intName.CellValue == cmbBxPrimary.Text)
                            {
                                lanInt.ModifyParameter(status, "Primary", out modifiedList, UpdateType.MODIFY);
                            }
                            else if (intName.CellValue == cmbBxSecondary.Text)
                            {
                                lanInt.ModifyParameter(status, "Secondary", out modifiedList, UpdateType.MODIFY);
                            }
                            else
                            {
                                lanInt.ModifyParameter(status, "None", out modifiedList, UpdateType.MODIFY);
                            }

                        }
                        // Slots 3 to 6 can never be port members, so their Status is always
                        // written as None, matching the false flags setDeviceIp sends for them.
                        if (i == 2)
                        {
                            lanInt.ModifyParameter(intIp, ipInt3Ip.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(intSub, ipInt3Subnet.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(gateway, ipInt3Gateway.Text, out modifiedList, UpdateType.MODIFY);
                            defIntStatus = intName.CellValue == cmbBxDefInt.Text ? "1" : "0";
                            lanInt.ModifyParameter(def, defIntStatus, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(status, "None", out modifiedList, UpdateType.MODIFY);
                        }
                        if (i == 3)
                        {
                            lanInt.ModifyParameter(intIp, ipInt4Ip.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(intSub, ipInt4Subnet.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(gateway, ipInt4Gateway.Text, out modifiedList, UpdateType.MODIFY);

                            defIntStatus = intName.CellValue == cmbBxDefInt.Text ? "1" : "0";
                            lanInt.ModifyParameter(def, defIntStatus, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(status, "None", out modifiedList, UpdateType.MODIFY);
                        }

                        if (i == 4)
                        {
                            lanInt.ModifyParameter(intIp, ipInt5Ip.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(intSub, ipInt5Subnet.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(gateway, ipInt5Gateway.Text, out modifiedList, UpdateType.MODIFY);
                            defIntStatus = intName.CellValue == cmbBxDefInt.Text ? "1" : "0";
                            lanInt.ModifyParameter(def, defIntStatus, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(status, "None", out modifiedList, UpdateType.MODIFY);
                        }

                        if (i == 5)
                        {
                            lanInt.ModifyParameter(intIp, ipInt6Ip.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(intSub, ipInt6Subnet.Text, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(gateway, ipInt6Gateway.Text, out modifiedList, UpdateType.MODIFY);
                            defIntStatus = intName.CellValue == cmbBxDefInt.Text ? "1" : "0";
                            lanInt.ModifyParameter(def, defIntStatus, out modifiedList, UpdateType.MODIFY);
                            lanInt.ModifyParameter(status, "None", out modifiedList, UpdateType.MODIFY);
                        }

                    }

                }
                // Completes the progress display once all children have been processed.
                EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.savingtheinterfaces, 100);

                // Asks the configuration controller for the form bound to this element type and
                // key after the object has changed.
                ConfigurationController.Instance().GetSelectedForm(this.selectedLanSettObj.ElementType, selectedLanSettObj.Elementkey);
            }


        }

        /// <summary>
        /// This method trigers a action to apply the new ip address.
        /// </summary>
        /// <returns></returns>
        private bool setDeviceIp()
        {
            // Stays true when no device contact is needed: if the picker is hidden and conv is not
            // in the list below, the method returns true at once and btnSave_Click goes on to save
            // only the object.
            bool ret = true;

            // Device configuration runs in picker mode or for the listed converter types.
            if (pnlDeviceDetails.Visible ||
                conv == ConverterList.SYNC4000CCG ||
                conv == ConverterList.SYNC4000PDC ||
                conv == ConverterList.SYNC4000Cloud || 
                conv == ConverterList.SYNC4021M2MGateway ||
                conv == ConverterList.SYNC3000S12R6 ||
                conv == ConverterList.SYNC3000S12R4 ||
                conv == ConverterList.SYNC3000S12R2 ||
                conv == ConverterList.SYNC3000S12R6PDC  ||
                conv == ConverterList.SYNC3000S12R6M2MGateway  ||
                conv == ConverterList.SYNC3000S12R4F1  ||
                conv == ConverterList.SYNC3000S12R2F2 ||
                conv == ConverterList.SYNC261)
            {
                DCCPCommnController commnCntrl = new DCCPCommnController();

                GeneralForms.fclsPrgBar.UpdateProgress(Resource.inittheconnectionsettings, 10);
                //Initialize the comm settigns
                ConverterList Converter;
                string IPAddress;
                // Without the picker the converter and address come from the fields set at
                // construction; with it, they come from the selected model and the connect field.
                if (pnlDeviceDetails.Visible == false)
                {
                    Converter = conv;
                    IPAddress = ipAddr;
                }
                else
                {
                    // Model name is mapped to a converter name and parsed into the enum; a name
                    // missing from the map or not matching an enum member throws, and
                    // btnSave_Click reports it.
                    Converter = (ConverterList)Enum.Parse(typeof(ConverterList), ApplicationData.updatedConvList[cmbBxDevModels.Text].ToString());
                    IPAddress = ipConnect.Text;
                }

                // Connection settings bind the chosen address and converter type for every call
                // made on the controller below.
                ConnectionSettings commnSettings = new ConnectionSettings(IPAddress, true, true, true, Converter);

                bool isDefInt; bool isPrimary; bool isSecondary;

                GeneralForms.fclsPrgBar.UpdateProgress(Resource.inittheinterfacelist, 20);
                //Update the interface list
                List<IPInf> intList = new List<IPInf>();
                // Only visible slots are sent, in slot order, each with flags telling whether its
                // name is the default, primary or secondary choice.
                if (grpBxInt1.Visible)
                {
                    isDefInt = lblInt1.Text == cmbBxDefInt.Text;
                    isPrimary = lblInt1.Text == cmbBxPrimary.Text;
                    isSecondary = lblInt1.Text == cmbBxSecondary.Text;
                    IPInf intf;
                    
                    //##SYNC4000
                    if (conv != ConverterList.SYNC4000CCG && conv != ConverterList.SYNC4000PDC && conv != ConverterList.SYNC4000Cloud && conv != ConverterList.SYNC4021M2MGateway)
                    {
                        intf = new IPInf(lblInt1.Text, ipInt1Ip.Text, ipInt1Subnet.Text, ipInt1Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    else
                    {
                        String intName = lblInt1.Text;
                        // For these four types, "lan" in the label is replaced by "eth" before
                        // sending; example: "lan1" is sent as "eth1".
                        intf = new IPInf(intName.Replace("lan", "eth"), ipInt1Ip.Text, ipInt1Subnet.Text, ipInt1Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    intList.Add(intf);
                }
                if (grpBxInt2.Visible)
                {
                    isDefInt = lblInt2.Text == cmbBxDefInt.Text;
                    isPrimary = lblInt2.Text == cmbBxPrimary.Text;
                    isSecondary = lblInt2.Text == cmbBxSecondary.Text;
                    IPInf intf2; 
                    
                    //##SYNC4000
                    if (conv != ConverterList.SYNC4000CCG && conv != ConverterList.SYNC4000PDC && conv != ConverterList.SYNC4000Cloud && conv != ConverterList.SYNC4021M2MGateway)
                    {
                        intf2 = new IPInf(lblInt2.Text, ipInt2Ip.Text, ipInt2Subnet.Text, ipInt2Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    else
                    {
                        String intName = lblInt2.Text;
                        intf2 = new IPInf(intName.Replace("lan", "eth"), ipInt2Ip.Text, ipInt2Subnet.Text, ipInt2Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    intList.Add(intf2);
                }
                if (grpBxInt3.Visible)
                {
                    isDefInt = lblInt3.Text == cmbBxDefInt.Text;
                    // Slots 3 to 6 can only be the default interface, never a port member.
                    isPrimary = false;
                    isSecondary = false;
                    IPInf intf3; 
                    //##SYNC4000
                    if (conv != ConverterList.SYNC4000CCG && conv != ConverterList.SYNC4000PDC && conv != ConverterList.SYNC4000Cloud && conv != ConverterList.SYNC4021M2MGateway)
                    {
                        intf3 = new IPInf(lblInt3.Text, ipInt3Ip.Text, ipInt3Subnet.Text, ipInt3Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    else
                    {
                        String intName = lblInt3.Text;
                        intf3 = new IPInf(intName.Replace("lan", "eth"), ipInt3Ip.Text, ipInt3Subnet.Text, ipInt3Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    intList.Add(intf3);
                }
                if (grpBxInt4.Visible)
                {
                    isDefInt = lblInt4.Text == cmbBxDefInt.Text;
                    isPrimary = false;
                    isSecondary = false;
                    IPInf intf4; 
                    //##SYNC4000
                    if (conv != ConverterList.SYNC4000CCG && conv != ConverterList.SYNC4000PDC && conv != ConverterList.SYNC4000Cloud && conv != ConverterList.SYNC4021M2MGateway)
                    {
                        intf4 = new IPInf(lblInt4.Text, ipInt4Ip.Text, ipInt4Subnet.Text, ipInt4Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    else
                    {
                        String intName = lblInt4.Text;
                        intf4 = new IPInf(intName.Replace("lan", "eth"), ipInt4Ip.Text, ipInt4Subnet.Text, ipInt4Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    intList.Add(intf4);
                }
                if (grpBxInt5.Visible)
                {
                    isDefInt = lblInt5.Text == cmbBxDefInt.Text;
                    isPrimary = false;
                    isSecondary = false;
                    IPInf intf5; 
                    //##SYNC4000
                    if (conv != ConverterList.SYNC4000CCG && conv != ConverterList.SYNC4000PDC && conv != ConverterList.SYNC4000Cloud && conv != ConverterList.SYNC4021M2MGateway)
                    {
                        intf5 = new IPInf(lblInt5.Text, ipInt5Ip.Text, ipInt5Subnet.Text, ipInt5Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    else
                    {
                        String intName = lblInt5.Text;
                        intf5 = new IPInf(intName.Replace("lan", "eth"), ipInt5Ip.Text, ipInt5Subnet.Text, ipInt5Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    intList.Add(intf5);
                }

                if (grpBxInt6.Visible)
                {
                    isDefInt = lblInt6.Text == cmbBxDefInt.Text;
                    isPrimary = false;
                    isSecondary = false;
                    IPInf intf6; 
                    //##SYNC4000
                    if (conv != ConverterList.SYNC4000CCG && conv != ConverterList.SYNC4000PDC && conv != ConverterList.SYNC4000Cloud && conv != ConverterList.SYNC4021M2MGateway)
                    {
                        intf6 = new IPInf(lblInt6.Text, ipInt6Ip.Text, ipInt6Subnet.Text, ipInt6Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    else
                    {
                        String intName = lblInt6.Text;
                        intf6 = new IPInf(intName.Replace("lan", "eth"), ipInt6Ip.Text, ipInt6Subnet.Text, ipInt6Gateway.Text, isDefInt, isPrimary, isSecondary);
                    }
                    intList.Add(intf6);
                }

                //If this is a SYNC3000 device, then configure TEAMING
                List<ReduntantIPInf> teaming = new List<ReduntantIPInf>();
                // Bonded interfaces are sent only when an object backs the form and the type
                // supports them; every Teaming, HSR and PRP child is turned into one entry.
                if (selectedLanSettObj != null &&
                   (conv == ConverterList.SYNC3000S12R6     ||
                    conv == ConverterList.SYNC3000S12R4     ||
                    conv == ConverterList.SYNC3000S12R2     ||
                    conv == ConverterList.SYNC3000S12R6PDC  ||
                    conv == ConverterList.SYNC3000S12R6M2MGateway  ||
                    conv == ConverterList.SYNC3000S12R4F1   ||
                    conv == ConverterList.SYNC3000S12R2F2   ||
                    conv == ConverterList.SYNC261))
                {
                    foreach (GenericObject teamObj in selectedLanSettObj.ChildList)
                    {
                        if (teamObj.ElementType == ElementType.Teaming ||
		                    teamObj.ElementType == ElementType.HSRInterface ||
		                    teamObj.ElementType == ElementType.PRPInterface)
                        {
                            string teamName = ((Parameter)teamObj.Parameters["Name"]).CellValue;
                            string teamIpv4 = ((Parameter)teamObj.Parameters["Ip"]).CellValue;
                            string teamIpv4Sub = ((Parameter)teamObj.Parameters["Subnet"]).CellValue;
                            string teamIpv4Gateway = ((Parameter)teamObj.Parameters["Gateway"]).CellValue;
                            string slaveInt = ((Parameter)teamObj.Parameters["SlaveInterfaces"]).CellValue;

                            byte[] slaveIntBuf = new byte[4];
                            // Slave interface names are converted into a byte buffer by the
                            // helper, replacing the 4-byte array created on the line above.
                            slaveIntBuf = TeamingInterface.setSlaveInterfaces(slaveInt);
                            byte[] teamIpv4ModeBuf = { 1 };
                            byte[] teamIpv4ForceFailOverBuf = { 0 };
                            // Fixed field values sent with every bond: a one-byte 1, a one-byte 0,
                            // and the bytes of the int 100 in the machine's byte order.
                            byte[] teamNumLinksBuf = BitConverter.GetBytes(100);
                            bool isDef;

                            // The text is empty when no default interface is chosen, so no team
                            // is marked default in that case.
                            if (this.cmbBxDefInt.Text == teamName)
                                isDef = true;
                            else
                                isDef = false;
                            // Every byte buffer is turned into a string with ASCII decoding so it
                            // fits the string parameters of the entry.
                            ReduntantIPInf redInt = new ReduntantIPInf(teamName, teamIpv4, teamIpv4Sub, teamIpv4Gateway, isDef, Encoding.ASCII.GetString(slaveIntBuf), Encoding.ASCII.GetString(teamIpv4ModeBuf), Encoding.ASCII.GetString(teamNumLinksBuf), Encoding.ASCII.GetString(teamIpv4ForceFailOverBuf));
                            teaming.Add(redInt);
                        }
                    }
                }
                
                try
                {
                    // The user must confirm the restart; answering No returns false, so nothing is
                    // saved and the dialog stays open.
                    if (MessageBox.Show(Resource.thedevicewillgetrestartedaftersettingtheipdoyouwanttocontinue, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        GeneralForms.fclsPrgBar.UpdateProgress(Resource.connectingto + " " + commnSettings.IPAddress, 5);
                        // The connection is opened before authentication, model check and
                        // configuration, which all use the same settings.
                        commnCntrl.Connect(commnSettings);

                        // When secure communication and authentication are both on, a login dialog
                        // must return OK; otherwise ret becomes false, configuration is skipped
                        // and the caller does not save.
                        if (commnSettings.IsSecureCommn == true && commnSettings.ChkAuthentication == true)
                        {
                            fclsAuthenticate frmclsauth = new fclsAuthenticate(commnSettings);
                            if(frmclsauth.ShowDialog() != DialogResult.OK)
                                ret = false;
                            }

                        if (ret)
                        {
                            //Request the device model to confirm that it is correct.
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.checkingthedevicemodel, 5);

                            // Requests device data before writing anything, so the configuration
                            // goes to a device that has answered.
                            commnCntrl.GetDeviceData(commnSettings);

                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.configuringthedevice, 30);

                            // Sends the interface list first; the bond list follows only for types
                            // that support bonds.
                            commnCntrl.ConfigureIP(commnSettings, intList);

                            // for SYNC4000S12R6 / SYNC4000S12R4 / SYNC4000S12R2 / SYNC4000S12R6PDC / SYNC261 configure Port Group Configuration tab. 
                            if (conv == ConverterList.SYNC3000S12R6     ||
                                conv == ConverterList.SYNC3000S12R4F1   ||
                                conv == ConverterList.SYNC3000S12R6PDC  ||
                                conv == ConverterList.SYNC3000S12R6M2MGateway  ||
                                conv == ConverterList.SYNC3000S12R2F2   ||
                                conv == ConverterList.SYNC3000S12R4     ||
                                conv == ConverterList.SYNC3000S12R2     ||
                                conv == ConverterList.SYNC261)
                            {
                                commnCntrl.ConfigureTeaming(commnSettings, teaming);
                            }

                            //Now close the connection
                            commnCntrl.DisConnect(commnSettings);

                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.ipaddressissuccessfullychanged, 100);
                            MessageBox.Show(Resource.ipaddressissuccessfullychangedwwillgetrestarted, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    // Runs on every confirmed path, including a failed authentication, so the
                    // connection is closed before returning.
                    commnCntrl.DisConnect(commnSettings);
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    //Automatically disconnect in the case of exceptions

                    commnCntrl.DisConnect(commnSettings);
                    // The connection is closed before the exception goes on to btnSave_Click,
                    // which closes the progress bar and shows the message.
                    throw ex;
                }



            }
            // true means the device was configured, or no device contact was required; false means
            // the user declined or authentication failed.
            return ret;
        }


        /// <summary>
        /// This method cheks if there are empty enteries
        /// </summary>
        /// <returns>true if ther are no empty enteries</returns>
        private bool ValidateFormDetails()
        {

            // Device checks apply only in picker mode, where the user supplies the device, model
            // and connect address.
            if (pnlDeviceDetails.Visible)
            {
                if (cmbBxDevices.Visible && String.IsNullOrEmpty(cmbBxDevices.Text))
                {
                    MessageBox.Show(Resource.selectthedevicefromthelist, Resource.selectdevice,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (cmbBxDevModels.Visible && String.IsNullOrEmpty(cmbBxDevModels.Text))
                {
                    MessageBox.Show(Resource.selectthedevicemodelfromthelist, Resource.selectdevicemodel,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // A connect address of all zeros is rejected before any interface is checked.
                if (GlobalData.GeneralValidation.isIPAddressZero(ipConnect.Text))
                {
                    MessageBox.Show(Resource.enteravalidipaddresstoconnect, Resource.ipadddress,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // For each visible slot, IPAddress.Parse throws FormatException on unparsable text,
            // which btnSave_Click reports. The four checks are joined with && so they stop at the
            // first failure, and each failing check shows its own message, so the user sees at
            // most one message per Save.
            if (grpBxInt1.Visible)
            {
                string interfaceName = lblInt1.Text;
                IPAddress ipAddress = IPAddress.Parse(ipInt1Ip.Text);
                IPAddress subNet = IPAddress.Parse(ipInt1Subnet.Text);
                IPAddress defGwy = IPAddress.Parse(ipInt1Gateway.Text);

                // Order matters: single-address rules first, then the mask, then gateway and
                // host-part checks that need a valid mask.
                if (validateIPAddress(interfaceName, ipAddress) && validateSubnet(interfaceName, ipInt1Subnet.Text)
                    && validateDefGateway(interfaceName, ipAddress, subNet, defGwy) && ValidateIPAddressAndSubnet(interfaceName, ipAddress, subNet))
                {


                }
                else
                {
                    return false;
                }
            }
            if (grpBxInt2.Visible)
            {
                string interfaceName = lblInt2.Text;
                IPAddress ipAddress = IPAddress.Parse(ipInt2Ip.Text);
                IPAddress subNet = IPAddress.Parse(ipInt2Subnet.Text);
                IPAddress defGwy = IPAddress.Parse(ipInt2Gateway.Text);

                if (validateIPAddress(interfaceName, ipAddress) && validateSubnet(interfaceName, ipInt2Subnet.Text)
                    && validateDefGateway(interfaceName, ipAddress, subNet, defGwy) && ValidateIPAddressAndSubnet(interfaceName, ipAddress, subNet))
                {


                }
                else
                {
                    return false;
                }
            }
            if (grpBxInt3.Visible)
            {
                string interfaceName = lblInt3.Text;
                IPAddress ipAddress = IPAddress.Parse(ipInt3Ip.Text);
                IPAddress subNet = IPAddress.Parse(ipInt3Subnet.Text);
                IPAddress defGwy = IPAddress.Parse(ipInt3Gateway.Text);

                if (validateIPAddress(interfaceName, ipAddress) && validateSubnet(interfaceName, ipInt3Subnet.Text)
                    && validateDefGateway(interfaceName, ipAddress, subNet, defGwy) && ValidateIPAddressAndSubnet(interfaceName, ipAddress, subNet))
                {


                }
                else
                {
                    return false;
                }
            }
            if (grpBxInt4.Visible)
            {
                string interfaceName = lblInt4.Text;
                IPAddress ipAddress = IPAddress.Parse(ipInt4Ip.Text);
                IPAddress subNet = IPAddress.Parse(ipInt4Subnet.Text);
                IPAddress defGwy = IPAddress.Parse(ipInt4Gateway.Text);

                if (validateIPAddress(interfaceName, ipAddress) && validateSubnet(interfaceName, ipInt4Subnet.Text)
                    && validateDefGateway(interfaceName, ipAddress, subNet, defGwy) && ValidateIPAddressAndSubnet(interfaceName, ipAddress, subNet))
                {


                }
                else
                {
                    return false;
                }
            }
            if (grpBxInt5.Visible)
            {
                string interfaceName = lblInt5.Text;
                IPAddress ipAddress = IPAddress.Parse(ipInt5Ip.Text);
                IPAddress subNet = IPAddress.Parse(ipInt5Subnet.Text);
                IPAddress defGwy = IPAddress.Parse(ipInt5Gateway.Text);

                if (validateIPAddress(interfaceName, ipAddress) && validateSubnet(interfaceName, ipInt5Subnet.Text)
                    && validateDefGateway(interfaceName, ipAddress, subNet, defGwy) && ValidateIPAddressAndSubnet(interfaceName, ipAddress, subNet))
                {


                }
                else
                {
                    return false;
                }
            }
            if (grpBxInt6.Visible)
            {
                string interfaceName = lblInt6.Text;
                IPAddress ipAddress = IPAddress.Parse(ipInt6Ip.Text);
                IPAddress subNet = IPAddress.Parse(ipInt6Subnet.Text);
                IPAddress defGwy = IPAddress.Parse(ipInt6Gateway.Text);

                if (validateIPAddress(interfaceName, ipAddress) && validateSubnet(interfaceName, ipInt6Subnet.Text)
                    && validateDefGateway(interfaceName, ipAddress, subNet, defGwy) && ValidateIPAddressAndSubnet(interfaceName, ipAddress, subNet))
                {


                }
                else
                {
                    return false;
                }
            }

            //Now check if the Interface IPs and Subnets are not colliding, ie, the seondary interfaces
            //are no in the same subnet
            if (IsIpAndSubnetRepeating())
                return false;

            // The default interface is only required while its combo is visible and enabled;
            // checking port redundancy disables it and so skips this check.
            if (grpBxCmnInt.Visible)
            {
                if (cmbBxDefInt.Visible && cmbBxDefInt.Enabled && String.IsNullOrEmpty(cmbBxDefInt.Text))
                {
                    MessageBox.Show(Resource.selectthedefaultinterface, Resource.defaultinterface,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // With port redundancy on, both the primary and the secondary port must be chosen.
            if (chkBxPortRedundancy.Checked)
            {
                if (cmbBxPrimary.Visible && String.IsNullOrEmpty(cmbBxPrimary.Text))
                {
                    MessageBox.Show(Resource.selecttheprimaryinterface, Resource.primaryinterface,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (cmbBxSecondary.Visible && String.IsNullOrEmpty(cmbBxSecondary.Text))
                {
                    MessageBox.Show(Resource.selectthesecondaryinterface, Resource.secondaryinterface,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            // Reached only when every visible slot passed, no two networks clash and the required
            // selections are made.
            return true;
        }


        #region Validation API's

        /// <summary>
        /// Checks for the valid ip address.
        /// 
        /// Conditions 
        /// 1. First and last octets can not be 0
        /// 2. First and last octets can not be 255
        /// </summary>
        /// <param name="iPAddress"></param>
        /// <returns></returns>
        private bool validateIPAddress(string interfaceName, IPAddress iPAddress)
        {
            // Address bytes are read in network order, so index 0 is the first octet and index 3
            // the last. The first failing rule wins: 0.x.x.x, 255.x.x.x, x.x.x.0 and x.x.x.255 are
            // each rejected with their own message.
            Byte[] strIpAddress = iPAddress.GetAddressBytes();


            if (strIpAddress[0] == 0)
            {
                MessageBox.Show(Resource.errorin + " " + interfaceName + " " + Resource.isnotavalidentrypleasespecifyavalueotherthan0forfirstoctet, interfaceName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (strIpAddress[0] == 255)
            {
                MessageBox.Show(Resource.errorin + " " + interfaceName + " " + Resource.isnotavalidentrypleasespecifyavalueotherthan255forfirstoctet, interfaceName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            else if (strIpAddress[3] == 0)
            {
                MessageBox.Show(Resource.errorin + " " + interfaceName + " " + Resource.isnotavalidentrypleasespecifyavalueotherthan0forlastoctet, interfaceName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;

            }
            else if (strIpAddress[3] == 255)
            {
                MessageBox.Show(Resource.errorin + " " + interfaceName + " " + Resource.isnotavalidentrypleasespecifyavalueotherthan255forlastoctet, interfaceName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }


        /// <summary>
        /// This method validates the subnet of the IP.
        /// 
        /// Conditions:
        /// 1. The subnet field can not be 0.0.0.0
        /// 2. Non-Zero values should be contigous(unbroken)
        /// </summary>
        /// <param name="maskAddress"></param>
        /// <returns></returns>
        private bool validateSubnet(string interfaceName, string maskAddress)
        {
            

                // An all-zero mask is rejected by exact text comparison before the bit scan.
                if (maskAddress.CompareTo("0.0.0.0") == 0)
                {
                    MessageBox.Show(Resource.errorin + " " + interfaceName + " " + Resource.invalidsubnetaddress, interfaceName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // Each octet is turned into an 8-character binary string and the bits are scanned
                // from the lowest bit of the last octet upward.
                string[] octets = maskAddress.Split('.');

                bool isZeroPresent = false;
                for (int i = octets.Length - 1; i >= 0; i--)
                {

                    string octet = Convert.ToString(Convert.ToInt16(octets[i]), 2).PadLeft(8, '0');
                    for (int j = octet.Length - 1; j >= 0; j--)
                    {
                        if (isZeroPresent)
                        {
                            if (octet[j].CompareTo('0') == 0)
                            {
                                MessageBox.Show(Resource.errorin + " " + interfaceName + " " + Resource.invalidsubnetaddress, interfaceName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                        }
                        else
                        {
                            if (octet[j].CompareTo('1') == 0)
                            {
                                isZeroPresent = true;
                            }
                        }
                    }
                }

                return true;
        }


        /// <summary>
        /// This method validates the combination of IP address and subnet.
        /// 
        /// The host part of the IP address (IPAddress &amp; ~Subnet) can neither be 0.0.0.0
        /// nor equal to the inverted subnet (all host bits set).
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="subNet"></param>
        /// <returns></returns>
        private bool ValidateIPAddressAndSubnet(string interfaceName, IPAddress ipAddress, IPAddress subNet)
        {
            //Get the IPs as byte array
            Byte[] ip = ipAddress.GetAddressBytes();
            // The mask is used both to set network bits (OR) and, inverted, to keep only host
            // bits.
            Byte[] mask = subNet.GetAddressBytes();

            //Perform an OR operation of IP and subnet
            Byte[] ret = new byte[4];
            // (ip | mask) & ~mask equals ip & ~mask, the host part of the address.
            for (int i = 0; i < 4; i++)
            {
                ret[i] = (Byte)(ip[i] | mask[i]);
            }


            //Perform a NOT operation of the subnet
            Byte[] temp2 = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                temp2[i] = (Byte)(~mask[i]);
            }

            //Perform a AND operation of return value and temp2
            Byte[] result = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                result[i] = (Byte)(temp2[i] & ret[i]);
            }

            string strResult = result[0] + "." + result[1] + "." + result[2] + "." + result[3];
            string strTemp2 = temp2[0] + "." + temp2[1] + "." + temp2[2] + "." + temp2[3];

            //Validate and display error
            if (strResult == "0.0.0.0" || strResult == strTemp2)
            {
                MessageBox.Show(Resource.errorin + " " + interfaceName + " " + Resource.thecombinationofipaddressandsubnetmaskisinvalid + " " + interfaceName + " " +  Resource.pleaseenteravalidcombinationofipaddressandsubnetmask, interfaceName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method validates the Default Gateway. The network prefix of the IP
        /// and Default gateway will be same.
        /// eg., IP - 192.168.0.121, GW-192.168.0.1, then
        /// network prefix=(IP & Subnet) = (GW & Subnet) = 192.168.0.0
        /// 
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <param name="ip"></param>
        /// <param name="subnet"></param>
        /// <param name="defGwy"></param>
        /// <returns></returns>
        private bool validateDefGateway(string interfaceName, IPAddress ip, IPAddress subnet, IPAddress defGwy)
        {
            if (defGwy.Equals("0.0.0.0"))
            {
                MessageBox.Show(Resource.errorin + " " + interfaceName + " \n" + Resource.enteravaliddefaultgateway, interfaceName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Compares network prefixes byte by byte; the gateway must lie in the interface's own
            // subnet.
            Byte[] strDefGwyBytes = defGwy.GetAddressBytes();
            Byte[] strIpBytes = ip.GetAddressBytes();
            Byte[] strSubnetBytes = subnet.GetAddressBytes();

            //chk if the ((ip & subnet) == (gateway & subnet)), 
            //if both prefix are not same then the combination is wrong.
            for (int count = 0; count < 4; count++)
            {
                if ((strIpBytes[count] & strSubnetBytes[count]) != (strSubnetBytes[count] & strDefGwyBytes[count]))
                {
                    MessageBox.Show(Resource.errorin + " " + interfaceName + " \n" + Resource.enteravaliddefaultgateway, interfaceName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This method validates if the IP addresses and their corresponding network prefixes(IP & Subnet) 
        /// are no repeating.
        /// </summary>
        /// <returns></returns>
        private bool IsIpAndSubnetRepeating()
        {
            // Network strings of hidden slots stay empty and never equal a computed address. Since
            // visibility is cumulative, every visible pair is still compared.
            string net1 = string.Empty;
            string net2 = string.Empty;
            string net3 = string.Empty;
            string net4 = string.Empty;
            string net5 = string.Empty;
            string net6 = string.Empty;

            // Network address is ip & mask, written as dotted text for comparison.
            if (grpBxInt1.Visible){
	            //Get the network address of Interface 1
	            IPAddress ipAddress = IPAddress.Parse(ipInt1Ip.Text);
	            IPAddress subnetMask = IPAddress.Parse(ipInt1Subnet.Text);
	
	            Byte[] ip = ipAddress.GetAddressBytes();
	            Byte[] mask = subnetMask.GetAddressBytes();
	
	            //Perform an AND operation of IP and subnet
	            Byte[] ret = new byte[4];
	            for (int i = 0; i < 4; i++)
	            {
	                ret[i] = (Byte)(ip[i] & mask[i]);
	            }
	
	           // Each later slot compares its network with every lower slot and returns true at
	           // the first clash, naming both interfaces.
	           net1 = ret[0] + "." + ret[1] + "." + ret[2] + "." + ret[3];
            }
            
            if (grpBxInt2.Visible){
	            //Get the network address of Interface 2
	            IPAddress ipAddress = IPAddress.Parse(ipInt2Ip.Text);
	            IPAddress subnetMask = IPAddress.Parse(ipInt2Subnet.Text);
	
	            Byte[] ip = ipAddress.GetAddressBytes();
	            Byte[] mask = subnetMask.GetAddressBytes();
	
	            //Perform an AND operation of IP and subnet
	            Byte[] ret = new byte[4];
	            for (int i = 0; i < 4; i++)
	            {
	                ret[i] = (Byte)(ip[i] & mask[i]);
	            }
	
	            net2 = ret[0] + "." + ret[1] + "." + ret[2] + "." + ret[3];
	            if (net1 == net2)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt1.Text + " " +  Resource.and + " " + lblInt2.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
            }
            
            
            if (grpBxInt3.Visible){
	            //Get the network address of Interface 3
	            IPAddress ipAddress = IPAddress.Parse(ipInt3Ip.Text);
	            IPAddress subnetMask = IPAddress.Parse(ipInt3Subnet.Text);
	
	            Byte[] ip = ipAddress.GetAddressBytes();
	            Byte[] mask = subnetMask.GetAddressBytes();
	
	            //Perform an AND operation of IP and subnet
	            Byte[] ret = new byte[4];
	            for (int i = 0; i < 4; i++)
	            {
	                ret[i] = (Byte)(ip[i] & mask[i]);
	            }
	
	            net3 = ret[0] + "." + ret[1] + "." + ret[2] + "." + ret[3];
	
	            if (net1 == net3)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt1.Text + " " + Resource.and + " " + lblInt3.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	            if (net2 == net3)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt2.Text + " " +  Resource.and + " " + lblInt3.Text,Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
            }
            
            if (grpBxInt4.Visible){
	            //Get the network address of Interface 4
	            IPAddress ipAddress = IPAddress.Parse(ipInt4Ip.Text);
	            IPAddress subnetMask = IPAddress.Parse(ipInt4Subnet.Text);
	
	            Byte[] ip = ipAddress.GetAddressBytes();
	            Byte[] mask = subnetMask.GetAddressBytes();
	
	            //Perform an AND operation of IP and subnet
	            Byte[] ret = new byte[4];
	            for (int i = 0; i < 4; i++)
	            {
	                ret[i] = (Byte)(ip[i] & mask[i]);
	            }
	
	            net4 = ret[0] + "." + ret[1] + "." + ret[2] + "." + ret[3];
	
	            if (net1 == net4)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt1.Text + " " +  Resource.and + " " + lblInt4.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	            if (net2 == net4)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt2.Text + " " +  Resource.and + " " + lblInt4.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	            if (net3 == net4)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt3.Text + " " +  Resource.and + " " + lblInt4.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
            }
            
            if (grpBxInt5.Visible){
	            //Get the network address of Interface 5
	            IPAddress ipAddress = IPAddress.Parse(ipInt5Ip.Text);
	            IPAddress subnetMask = IPAddress.Parse(ipInt5Subnet.Text);
	
	            Byte[] ip = ipAddress.GetAddressBytes();
	            Byte[] mask = subnetMask.GetAddressBytes();
	
	            //Perform an AND operation of IP and subnet
	            Byte[] ret = new byte[4];
	            for (int i = 0; i < 4; i++)
	            {
	                ret[i] = (Byte)(ip[i] & mask[i]);
	            }
	
	            net5 = ret[0] + "." + ret[1] + "." + ret[2] + "." + ret[3];
	
	            if (net1 == net5)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt1.Text + " " +  Resource.and + " " + lblInt5.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	            if (net2 == net5)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt2.Text + " " +  Resource.and + " " + lblInt5.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	            if (net3 == net5)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt3.Text + " " +  Resource.and + " " + lblInt5.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	
	            if (net4 == net5)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt4.Text + " " +  Resource.and + " " + lblInt5.Text,Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	        }

            if (grpBxInt6.Visible)
            {
	            //Get the network address of Interface 6
	            IPAddress ipAddress = IPAddress.Parse(ipInt6Ip.Text);
	            IPAddress subnetMask = IPAddress.Parse(ipInt6Subnet.Text);
	
	            Byte[] ip = ipAddress.GetAddressBytes();
	            Byte[] mask = subnetMask.GetAddressBytes();
	
	            //Perform an AND operation of IP and subnet
	            Byte[] ret = new byte[4];
	            for (int i = 0; i < 4; i++)
	            {
	                ret[i] = (Byte)(ip[i] & mask[i]);
	            }
	
	            net6 = ret[0] + "." + ret[1] + "." + ret[2] + "." + ret[3];
	
	            if (net1 == net6)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt1.Text + " " +  Resource.and + " " + lblInt6.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	            if (net2 == net6)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt2.Text + " " +  Resource.and + " " + lblInt6.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	            if (net3 == net6)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt3.Text + " " +  Resource.and + " " + lblInt6.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }
	
	            if (net4 == net6)
	            {
	                MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt4.Text + " " +  Resource.and + " " + lblInt6.Text, Resource.ipaddressandsubnet,
	                    MessageBoxButtons.OK, MessageBoxIcon.Information);
	                return true;
	            }

                if (net5 == net6)
                {
                    MessageBox.Show(Resource.thecombinationofipaddressandsubnetshouldbedifferentfor + " " + lblInt5.Text + " " + Resource.and + " " + lblInt6.Text, Resource.ipaddressandsubnet,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

            }

            // false means no two visible slots share a network address, and ValidateFormDetails
            // continues.
            return false;
        }

        #endregion
        #endregion Methods


        #region Events

        /// <summary>
        /// This method closes the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close is wrapped so any error raised while closing is shown instead of propagating.
            try
            {
            	//Close the form
            	this.Close();
            }
            catch (Exception exp)
            {                
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// This method performs necessary control adjustments on form load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fclsLanSettings_Load(object sender, EventArgs e)
        {
            try
            {

                // Sizing runs again on load so the form is sized and centred even in picker mode,
                // where no display may have run during construction, for example when one of the
                // four types without a model display was chosen.
                SetFormSize();
            }
            catch (Exception exp)
            {                
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Validates the entries, applies the new ip settings to the device
        /// and saves them in the object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {

            DCCPCommnController commnCntrl = new DCCPCommnController();
            try
            {
                // Validation runs before the progress bar appears, so validation messages are not
                // hidden behind it.
                if (!ValidateFormDetails())
                    return;

                GeneralForms.fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
                GeneralForms.fclsPrgBar.UpdateProgress(Resource.savingthevalues, 10);

                // The object is saved only after the device step succeeds or is not needed; a
                // declined or failed step leaves the object unchanged.
                if (setDeviceIp())
                {
                    //If the device ip is set properly then save the data in the form.
                    SaveLanSetObject();
                    // Setting DialogResult closes the form when it was opened with ShowDialog and
                    // tells the caller the save succeeded.
                    this.DialogResult = DialogResult.OK;
                }


            }
            catch (Exception exp)
            {
                // On error the progress bar is closed before the message so the message is not
                // covered.
                GeneralForms.fclsPrgBar.CloseProgressBarForm();
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Reached on every path except an early return from validation, so the progress bar
            // shown above is closed.
            GeneralForms.fclsPrgBar.CloseProgressBarForm();
        }

        /// <summary>
        /// Sets the subnet and gateway if they are 0.0.0.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ipInt1Ip_Leave(object sender, EventArgs e)
        {
            try
            {
                if (ipInt1Ip.Text != "0.0.0.0")
                {
                    if (ipInt1Subnet.Text == "0.0.0.0")
                    {
                        ipInt1Subnet.Text = "255.255.255.0";
                    }
                    string[] temp = ipInt1Ip.Text.Split('.');
                    if (ipInt1Gateway.Text == "0.0.0.0")
                    {
                        // The first three parts of the typed address are kept as text and joined
                        // with '.' and '1'.
                        ipInt1Gateway.Text = temp[0] + '.' + temp[1] + '.' + temp[2] + '.' + '1';
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Sets the subnet and gateway if they are 0.0.0.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ipInt2Ip_Leave(object sender, EventArgs e)
        {
            try
            {
                // Slot 2 follows the same fill rule; fields that are already non-zero are never
                // changed.
                if (ipInt2Ip.Text != "0.0.0.0")
                {

                    if (ipInt2Subnet.Text == "0.0.0.0")
                    {
                        ipInt2Subnet.Text = "255.255.255.0";
                    }

                    if (ipInt2Gateway.Text == "0.0.0.0")
                    {
                        string[] temp = ipInt2Ip.Text.Split('.');
                        ipInt2Gateway.Text = temp[0] + '.' + temp[1] + '.' + temp[2] + '.' + '1';
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the subnet and gateway if they are 0.0.0.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ipInt3Ip_Leave(object sender, EventArgs e)
        {
            try
            {
                // Slot 3 follows the same rule; an all-zero IP leaves subnet and gateway as they
                // are.
                if (ipInt3Ip.Text != "0.0.0.0")
                {

                    if (ipInt3Subnet.Text == "0.0.0.0")
                    {
                        ipInt3Subnet.Text = "255.255.255.0";
                    }

                    if (ipInt3Gateway.Text == "0.0.0.0")
                    {
                        string[] temp = ipInt3Ip.Text.Split('.');
                        ipInt3Gateway.Text = temp[0] + '.' + temp[1] + '.' + temp[2] + '.' + '1';
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the subnet and gateway if they are 0.0.0.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ipInt4Ip_Leave(object sender, EventArgs e)
        {
            try
            {
                // Slot 4 follows the same rule, deriving the gateway only when it is still all
                // zeros.
                if (ipInt4Ip.Text != "0.0.0.0")
                {

                    if (ipInt4Subnet.Text == "0.0.0.0")
                    {
                        ipInt4Subnet.Text = "255.255.255.0";
                    }

                    if (ipInt4Gateway.Text == "0.0.0.0")
                    {
                        string[] temp = ipInt4Ip.Text.Split('.');
                        ipInt4Gateway.Text = temp[0] + '.' + temp[1] + '.' + temp[2] + '.' + '1';
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sets the subnet and gateway if they are 0.0.0.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ipInt5Ip_Leave(object sender, EventArgs e)
        {
            try
            {
                // Slot 5 follows the same rule.
                if (ipInt5Ip.Text != "0.0.0.0")
                {

                    if (ipInt5Subnet.Text == "0.0.0.0")
                    {
                        ipInt5Subnet.Text = "255.255.255.0";
                    }

                    if (ipInt5Gateway.Text == "0.0.0.0")
                    {
                        string[] temp = ipInt5Ip.Text.Split('.');
                        ipInt5Gateway.Text = temp[0] + '.' + temp[1] + '.' + temp[2] + '.' + '1';
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Slot 6 follows the same rule as the other slots: it fills a zero subnet and a zero
        /// gateway after a non-zero IP is entered.
        /// </summary>
        private void ipInt6Ip_Leave(object sender, EventArgs e)
        {
            try
            {
                if (ipInt6Ip.Text != "0.0.0.0")
                {

                    if (ipInt6Subnet.Text == "0.0.0.0")
                    {
                        ipInt6Subnet.Text = "255.255.255.0";
                    }

                    if (ipInt6Gateway.Text == "0.0.0.0")
                    {
                        string[] temp = ipInt6Ip.Text.Split('.');
                        ipInt6Gateway.Text = temp[0] + '.' + temp[1] + '.' + temp[2] + '.' + '1';
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Displays the lan settings of the selected device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbBxDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A known device shows its stored settings; "other device" unlocks the model choice;
            // any other text is reported as not found.
            try
            {
                string devdeptName = cmbBxDevices.Text;
                GenericObject lanSettObj;
                if (convList.ContainsKey(devdeptName))
                {
                    Converter cnvrtNode = convList[devdeptName];
                    // A device without a LAN-settings object cannot be shown and is reported
                    // through the thrown message.
                    lanSettObj = cnvrtNode.GetLanSettingsObj();
                        if (lanSettObj != null)
                        {
                            // Displays the device's object, which sets conv and selectedLanSettObj
                            // for the later save.
                            DisplayLanSettings(lanSettObj, cnvrtNode.converterType, UpdateType.LOAD);


                            //only SYNC4000 is allowed to select the connecting model.
                            cmbBxDevModels.Enabled = false;

                            // The model combo is disabled before its text is set, so its
                            // SelectedIndexChanged handler takes the else branch and does not
                            // redisplay from the model, which would replace the object display
                            // above.
                            cmbBxDevModels.Text = modelVariantMap.getLatestConvName(((ConverterList)cnvrtNode.converterType).ToString());
                            // The connect field is filled from the device's LAN or VPN address
                            // depending on the IP-source choice.
                            if (cmbBxIp.Text == Resource.uselanip)
                                ipConnect.Text = cnvrtNode.GetLANIP();
                            if (cmbBxIp.Text == Resource.usevpnip)
                                ipConnect.Text = cnvrtNode.GetVPNIP();
                            
                        }
                        else
                        {
                            throw new Exception(Resource.lansettingssnotfoundfor + " " + devdeptName);
                        }
                }
                else if (devdeptName == Resource.otherdevice)
                {
                    //If other device , enabled the select devmodels to other
                    
                    cmbBxDevModels.Enabled = true;                    
                    
                }
                else
                {
                    // Reached only for a device name that is neither in convList nor "other
                    // device".
                    throw new Exception(Resource.devicename + " " + devdeptName + " " +  Resource.notfound);
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void cmbBxDevModels_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only an enabled model combo in "other device" mode drives the display; for the
                // four types excluded here nothing is shown, since their interface names come from
                // lanSettings.
                if (cmbBxDevModels.Enabled && cmbBxDevices.Text == Resource.otherdevice)
                {
                    ConverterList temp;
                    if ((temp = modelVariantMap.getConverterList(cmbBxDevModels.Text)) != ConverterList.SYNC4000CCG &&
                        temp != ConverterList.SYNC4000PDC &&
                        temp != ConverterList.SYNC4000Cloud && 
                        temp != ConverterList.SYNC4021M2MGateway
                        )
                        DisplayLanSettings(temp);
                }
                else
                {
                    // Any other case locks the model combo, keeping it tied to a known device's
                    // type.
                    cmbBxDevModels.Enabled = false;
                }

            }            
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        private void cmbBxIp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the connect address when the IP source changes for a known device; for
                // "other device" the typed address stays.
                string devdeptName = cmbBxDevices.Text;

                if (convList.ContainsKey(devdeptName))
                {
                    Converter cnvrtNode = convList[devdeptName];
                    if (cmbBxIp.Text == Resource.uselanip)
                        ipConnect.Text = cnvrtNode.GetLANIP();
                    if (cmbBxIp.Text == Resource.usevpnip)
                        ipConnect.Text = cnvrtNode.GetVPNIP();
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, Resource.error,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void chkBxPortRedundancy_CheckedChanged(object sender, EventArgs e)
        {
            // Port redundancy and the default interface exclude each other: checking enables the
            // port combos and disables and clears the default combo; unchecking disables and
            // clears the port combos and enables the default combo.
            cmbBxPrimary.Enabled = cmbBxSecondary.Enabled = chkBxPortRedundancy.Checked;
            if (!cmbBxPrimary.Enabled)
                cmbBxPrimary.Text = null;
            if (!cmbBxSecondary.Enabled)
                cmbBxSecondary.Text = null;
            cmbBxDefInt.Enabled = !chkBxPortRedundancy.Checked;
            if (!cmbBxDefInt.Enabled)
                cmbBxDefInt.Text = null;   
        }

        /// <summary>
        /// Keeps the two ports distinct by always selecting the other entry in the secondary list;
        /// this needs at least two items in both lists. Setting the secondary then fires its
        /// handler, which selects the primary it already has, so the chain stops after one round.
        /// </summary>
        private void cmbBxPrimary_SelectedIndexChanged(object sender, EventArgs e)
        {
            //The below code is written with an assumption that there
            //are only 2 ports grouped
            if (cmbBxPrimary.SelectedItem == cmbBxPrimary.Items[0])
            {
                // Example: choosing eth0 as primary selects eth1 as secondary.
                cmbBxSecondary.Text = cmbBxSecondary.Items[1].ToString();
            }

            if (cmbBxPrimary.SelectedItem == cmbBxPrimary.Items[1])
            {
                cmbBxSecondary.Text = cmbBxSecondary.Items[0].ToString();
            }
        }

        /// <summary>
        /// Mirror of the primary handler: choosing index 0 as secondary selects index 1 as primary,
        /// and the reverse.
        /// </summary>
        private void cmbBxSecondary_SelectedIndexChanged(object sender, EventArgs e)
        {
            //The below code is written with an assumption that there
            //are only 2 ports grouped

            if (cmbBxSecondary.SelectedItem == cmbBxSecondary.Items[0])
            {
                cmbBxPrimary.Text = cmbBxPrimary.Items[1].ToString();
            }

            if (cmbBxSecondary.SelectedItem == cmbBxSecondary.Items[1])
            {
                cmbBxPrimary.Text = cmbBxPrimary.Items[0].ToString();
            }
        }

        /// <summary>
        /// Opens the bond editor on the current object and device controller, then refreshes the
        /// grid and default list whatever the dialog result; any exception ends the handler without
        /// a message.
        /// </summary>
        private void btnConfigureTeaming_Click(object sender, EventArgs e)
        {
            try
            {

                fclsTeaming frmTeaming = new fclsTeaming(this.selectedLanSettObj,this.devcntlr);
                
                if (frmTeaming.ShowDialog() == DialogResult.OK)
                {
                    displayTeamingInterfaces();
                }
                else
                {
                    displayTeamingInterfaces();
                }

            }
            catch (Exception)
            {
            }
        }

        private void displayTeamingInterfaces()
        {
            // Rebuilds the grid and the default-interface candidates from selectedLanSettObj,
            // which must be non-null here.
            dgvRedendancyView.Rows.Clear();
            string defInt = string.Empty;

            List<LanInterface> lanIntList = new List<LanInterface>();

            foreach (GenericObject intObj in selectedLanSettObj.ChildList)
            {
                if (intObj.ElementType == ElementType.LanIterface)
                {
                    lanIntList.Add((LanInterface)intObj);
                }
            }

            // Candidates are rebuilt: plain interfaces first, then slaves are swapped for their
            // bond names further down.
            cmbBxDefInt.Items.Clear();

            //Checking for Lan Interface object
            foreach (LanInterface intObj in lanIntList)
            {
                string intName = ((Parameter)intObj.Parameters["Name"]).CellValue;
                string defIntStatus = ((Parameter)intObj.Parameters["Default"]).XmlInnerText;

                // This group may pick eth0 to eth5 as default; the next group only eth0 and eth1.
                if ((conv == ConverterList.SYNC3000S12R6    || conv == ConverterList.SYNC3000S12R4   ||
                     conv == ConverterList.SYNC3000S12R6PDC || conv == ConverterList.SYNC3000S12R6M2MGateway || conv == ConverterList.SYNC3000S12R4F1   ||
                     conv == ConverterList.SYNC3000S12R2F2) && 
                     (intName == "eth0" || intName == "eth1" || intName == "eth2" || intName == "eth3" || intName == "eth4" || intName == "eth5"))
                {

                    cmbBxDefInt.Items.Add(intName);
                }
                else if ((conv == ConverterList.SYNC3000S12R2   || 
                          conv == ConverterList.SYNC261)  && 
                         ( intName == "eth0" || intName == "eth1"))
                {
                    cmbBxDefInt.Items.Add(intName);
                }


                // Same default rule as the object display: Default "1", or, for these types,
                // Default equal to the interface's own name; the last match wins.
                if ((defIntStatus == "1")                   || 
                    (conv == ConverterList.SYNC3000S12R6    && defIntStatus == intName)  || 
                    (conv == ConverterList.SYNC3000S12R2    && defIntStatus == intName)  || 
                    (conv == ConverterList.SYNC3000S12R4    && defIntStatus == intName)  || 
                    (conv == ConverterList.SYNC3000S12R6PDC && defIntStatus == intName)  || 
                    (conv == ConverterList.SYNC3000S12R6M2MGateway  && defIntStatus == intName)  || 
                    (conv == ConverterList.SYNC3000S12R4F1  && defIntStatus == intName)  ||
                    (conv == ConverterList.SYNC3000S12R2F2  && defIntStatus == intName)  ||
                    (conv == ConverterList.SYNC261 && defIntStatus == intName)) 
                {
                    defInt = intName;
                }
            }

            String[] intToRemove;
            Boolean foundFlag = false;
            // Each Teaming, HSR or PRP child becomes one grid row, and a bond whose Default is "1"
            // overrides any default interface found above.
            foreach (GenericObject teamObj in selectedLanSettObj.ChildList)
            {
                // if teaming is available, set the info and navigate from SelectedObj root
                if (teamObj.ElementType == ElementType.Teaming)
                {
                    string teamName = ((Parameter)teamObj.Parameters["Name"]).CellValue;
                    string teamIpv4 = ((Parameter)teamObj.Parameters["Ip"]).CellValue;
                    string teamIpv4Sub = ((Parameter)teamObj.Parameters["Subnet"]).CellValue;
                    string teamIpv4Gateway = ((Parameter)teamObj.Parameters["Gateway"]).CellValue;
                    string slaveInt = ((Parameter)teamObj.Parameters["SlaveInterfaces"]).CellValue;
                    string isDef = ((Parameter)teamObj.Parameters["Default"]).CellValue;
                    if (!String.IsNullOrEmpty(isDef))
                    {
                        if (isDef == "1")
                        {
                            defInt = teamName;
                        }
                    }
                    //Now set all the required details to the UI
                    int rowIndex = dgvRedendancyView.Rows.Add();

                    // Slave names are split on commas and matched exactly, so each slave leaves
                    // the default list. Example: "eth0,eth1" removes eth0 and eth1 and adds the
                    // bond name; a slave written as " eth1" with a space would not match and would
                    // stay.
                    intToRemove = slaveInt.Split(',');
                    if (intToRemove.Length > 0)
                    {
                        foundFlag = false;
                        foreach (String delIntName in intToRemove)
                        {
                            string interfaceName = delIntName;
                            for (int j = 0; j < cmbBxDefInt.Items.Count; ++j)
                            {
                                if (cmbBxDefInt.Items[j].ToString() == interfaceName)
                                {
                                    cmbBxDefInt.Items.RemoveAt(j);
                                    foundFlag = true;
                                    break;
                                }
                            }
                        }
                        // add bond to default list only if a interface has been removed from default list
                        if (foundFlag == true)
                        {
                            // A bond is offered as default only if at least one of its slaves was
                            // a candidate, and it is never listed twice.
                            if (!cmbBxDefInt.Items.Contains(teamName))
                            {
                                cmbBxDefInt.Items.Add(teamName);
                            }
                        }
                    }

                    // The row's Tag keeps the child object; cells are addressed by column name so
                    // the column order in the designer does not matter.
                    dgvRedendancyView.Rows[rowIndex].Tag = teamObj;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondInterface.Name].Value = teamName;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondIP.Name].Value = teamIpv4;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondSubnet.Name].Value = teamIpv4Sub;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondGateway.Name].Value = teamIpv4Gateway;
                    dgvRedendancyView.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = slaveInt;
                }
                else if (teamObj.ElementType == ElementType.HSRInterface)
                {
                    // HSR children are handled exactly like teams: same default rule, same slave
                    // swap and the same row layout.
                    string teamName = ((Parameter)teamObj.Parameters["Name"]).CellValue;
                    string teamIpv4 = ((Parameter)teamObj.Parameters["Ip"]).CellValue;
                    string teamIpv4Sub = ((Parameter)teamObj.Parameters["Subnet"]).CellValue;
                    string teamIpv4Gateway = ((Parameter)teamObj.Parameters["Gateway"]).CellValue;
                    string slaveInt = ((Parameter)teamObj.Parameters["SlaveInterfaces"]).CellValue;
                    string isDef = ((Parameter)teamObj.Parameters["Default"]).CellValue;
                    if (!String.IsNullOrEmpty(isDef))
                    {
                        if (isDef == "1")
                        {
                            defInt = teamName;
                        }
                    }
                    //Now set all the required details to the UI
                    int rowIndex = dgvRedendancyView.Rows.Add();

                    intToRemove = slaveInt.Split(',');
                    if (intToRemove.Length > 0)
                    {
                        foundFlag = false;
                        foreach (String delIntName in intToRemove)
                        {
                            string interfaceName = delIntName;
                            for (int j = 0; j < cmbBxDefInt.Items.Count; ++j)
                            {
                                if (cmbBxDefInt.Items[j].ToString() == interfaceName)
                                {
                                    cmbBxDefInt.Items.RemoveAt(j);
                                    foundFlag = true;
                                    break;
                                }
                            }
                        }
                        // add bond to default list only if a interface has been removed from default list
                        if (foundFlag == true)
                        {
                            if (!cmbBxDefInt.Items.Contains(teamName))
                            {
                                cmbBxDefInt.Items.Add(teamName);
                            }
                        }
                    }

                    dgvRedendancyView.Rows[rowIndex].Tag = teamObj;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondInterface.Name].Value = teamName;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondIP.Name].Value = teamIpv4;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondSubnet.Name].Value = teamIpv4Sub;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondGateway.Name].Value = teamIpv4Gateway;
                    dgvRedendancyView.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = slaveInt;
                }
                else if (teamObj.ElementType == ElementType.PRPInterface)
                {
                    // PRP children follow the same steps, so all three kinds look the same in the
                    // grid and in the default list.
                    string teamName = ((Parameter)teamObj.Parameters["Name"]).CellValue;
                    string teamIpv4 = ((Parameter)teamObj.Parameters["Ip"]).CellValue;
                    string teamIpv4Sub = ((Parameter)teamObj.Parameters["Subnet"]).CellValue;
                    string teamIpv4Gateway = ((Parameter)teamObj.Parameters["Gateway"]).CellValue;
                    string slaveInt = ((Parameter)teamObj.Parameters["SlaveInterfaces"]).CellValue;
                    string isDef = ((Parameter)teamObj.Parameters["Default"]).CellValue;
                    if (!String.IsNullOrEmpty(isDef))
                    {
                        if (isDef == "1")
                        {
                            defInt = teamName;
                        }
                    }
                    //Now set all the required details to the UI
                    int rowIndex = dgvRedendancyView.Rows.Add();

                    intToRemove = slaveInt.Split(',');
                    if (intToRemove.Length > 0)
                    {
                        foundFlag = false;
                        foreach (String delIntName in intToRemove)
                        {
                            string interfaceName = delIntName;
                            for (int j = 0; j < cmbBxDefInt.Items.Count; ++j)
                            {
                                if (cmbBxDefInt.Items[j].ToString() == interfaceName)
                                {
                                    cmbBxDefInt.Items.RemoveAt(j);
                                    foundFlag = true;
                                    break;
                                }
                            }
                        }
                        // add bond to default list only if a interface has been removed from default list
                        if (foundFlag == true)
                        {
                            if (!cmbBxDefInt.Items.Contains(teamName))
                            {
                                cmbBxDefInt.Items.Add(teamName);
                            }
                        }
                    }

                    dgvRedendancyView.Rows[rowIndex].Tag = teamObj;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondInterface.Name].Value = teamName;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondIP.Name].Value = teamIpv4;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondSubnet.Name].Value = teamIpv4Sub;
                    dgvRedendancyView.Rows[rowIndex].Cells[colBondGateway.Name].Value = teamIpv4Gateway;
                    dgvRedendancyView.Rows[rowIndex].Cells[colSlaveInterfaces.Name].Value = slaveInt;
                }
            }

            // if no bonds are available, default interface item will retain origin
            if (!String.IsNullOrEmpty(defInt))
                cmbBxDefInt.Text = defInt;
        }

        #endregion

    }
}
